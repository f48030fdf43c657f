/*
 * Tests the race-choice screen by opening it with Scene.Open, which takes PlayerPrefs keys and a
 * screen size as arguments, then running OnGUI passes with Scene.Pass. After each pass the tests
 * read GUI.drawn, Application.levelAsked, the played clips and PlayerPrefs. Pass clears the drawn
 * list, the click, the clips and the asked level, so each assertion sees only the latest pass.
 * PlayerPrefs is cleared only by the constructor, so keys set by Open persist across the passes of
 * one test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Drives the real choseMapScript through the start's Scene, as the engine does. One
/// class, since PlayerPrefs and GUI are static and xunit runs a class's tests one at a time.</summary>
public class ChoseMapScriptTests {
	public ChoseMapScriptTests() {
		// PlayerPrefs is static and Open only adds keys, so without this a key from an earlier
		// test, such as gameMode, would stay set and break the HasKey checks.
		PlayerPrefs.DeleteAll();
	}

	static void AssertRect(Rect rect, float x, float y, float width, float height) {
		// Compares within 0.01 because scaled positions such as 213.33 are not exact in float.
		Assert.Equal(new[] { x, y, width, height }, new[] { rect.x, rect.y, rect.width, rect.height }, (a, b) => System.Math.Abs(a - b) < 0.01f);
	}

	static Rect DrawnRect(string name) {
		// Takes the first drawn item with that name; First throws if the last pass drew none.
		return GUI.drawn.First(drawn => drawn.name == name).rect;
	}

	[Fact]
	public void OpenTheScreenLaysOutTexturesAndMoneyAndOpensCareer() {
		var script = Scene.Open("isEnglish=1", "playerMoney=2500", "careerMode=1", "careerProgress=23").script;
		Assert.Equal((1, 23, 1), (script.isEnglish, script.careerProgress, script.screen));
		Assert.Equal(-1f, script.mainTexture.transform.position.z);
		AssertRect(script.mainTexture.pixelInset, -480, -320, 960, 640);
		AssertRect(script.footerBottom.pixelInset, -480, -320, 960, 182.4f);
		Assert.Equal(1f, script.money.transform.position.z);
		Assert.Equal((5f, 53, "2500"), (script.playerMoneyGUIText.transform.position.z, script.playerMoneyGUIText.fontSize, script.playerMoneyGUIText.text));
	}

	[Fact]
	public void FreePlayChoosesAnOpenLocationThenATrack() {
		var script = Scene.Open("isEnglish=0", "location2open=1").script;
		Scene.Pass(script, new Vector2(440, 140));
		Assert.Equal(2, script.location);
		Scene.Pass(script, new Vector2(300, 380));
		Assert.Equal(20, PlayerPrefs.GetInt("locationIndex"));
		Assert.Equal("loading", Application.levelAsked);
		Assert.Equal("click", script.audio.played.Single().name);
	}

	[Fact]
	public void LockedLocationShowsOnlyTheNoticeUntilItIsPressed() {
		var script = Scene.Open("isEnglish=1").script;
		Scene.Pass(script, new Vector2(440, 140));
		AssertRect(DrawnRect("lockedTexture"), 420, 80, 120, 120);
		Assert.True(script.isLockedShow);
		Assert.Equal(1, script.location);
		// While the notice is up, a click on the back button's spot loads nothing, and only the
		// notice is drawn.
		Scene.Pass(script, new Vector2(50, 600));
		Assert.Equal(new[] { "lockedLocationEng" }, GUI.drawn.Select(drawn => drawn.name));
		Assert.Null(Application.levelAsked);
		Scene.Pass(script, new Vector2(440, 140));
		Assert.False(script.isLockedShow);
		Assert.Equal(1, script.location);
		Assert.Contains(GUI.drawn, drawn => drawn.name == "buttonBackEng");
	}

	/// <summary>
	/// In each row, the location and race in the description are the tens and units digits of
	/// careerProgress, and gameMode is one less than the units digit; 16 names race 6, which the
	/// test below shows has no entry.
	/// </summary>
	[Theory]
	[InlineData(0, 11, "location 1 race 1 (ru)", 0)]
	[InlineData(1, 22, "location 2 race 2 (en)", 1)]
	[InlineData(0, 33, "location 3 race 3 (ru)", 2)]
	[InlineData(1, 14, "location 1 race 4 (en)", 3)]
	[InlineData(0, 35, "location 3 race 5 (ru)", 4)]
	public void CareerShowsTheRaceAndStartsItWithItsGameMode(int isEnglish, int careerProgress, string description, int gameMode) {
		var script = Scene.Open($"isEnglish={isEnglish}", "careerMode=1", $"careerProgress={careerProgress}").script;
		Scene.Pass(script, new Vector2(850, 600));
		Assert.Equal(description, GUI.drawn.Single(drawn => drawn.kind == "label").name);
		Assert.Equal(gameMode, PlayerPrefs.GetInt("gameMode"));
		Assert.Equal("loading", Application.levelAsked);
		Assert.False(PlayerPrefs.HasKey("locationIndex"));
	}

	[Fact]
	public void CareerProgressOutsideTheRacesShowsNoRaceAndNoStart() {
		var script = Scene.Open("careerMode=1", "careerProgress=16").script;
		Scene.Pass(script, new Vector2(850, 600));
		Assert.Equal(new[] { "buttonBack" }, GUI.drawn.Select(drawn => drawn.name));
		Assert.False(PlayerPrefs.HasKey("gameMode"));
	}

	[Fact]
	public void BackButtonAsksForTheGarage() {
		var script = Scene.Open("isEnglish=1", "careerMode=1", "careerProgress=10").script;
		Scene.Pass(script, new Vector2(50, 600));
		Assert.Equal("garage", Application.levelAsked);
		Assert.Equal("click", script.audio.played.Single().name);
	}

	[Theory]
	[InlineData(0, "")]
	[InlineData(1, "Eng")]
	public void EachLanguageDrawsWithItsOwnStyles(int isEnglish, string suffix) {
		var script = Scene.Open($"isEnglish={isEnglish}", "location3open=1").script;
		Scene.Pass(script, null);
		// location2open is unset, so the lock texture is drawn after location2; it keeps its own
		// name in both languages because DrawTexture records the texture's name, not a style's.
		var expected = new[] { "location1", "location2", "lockedTexture", "location3", "location1track1", "location1track2", "buttonBack" };
		Assert.Equal(expected.Select(name => name == "lockedTexture" ? name : name + suffix), GUI.drawn.Select(drawn => drawn.name));
	}

	[Fact]
	public void AnyOtherLanguageDrawsNothing() {
		// Unlike 0 and 1, the value 2 draws not even the back button, so the click does nothing.
		var script = Scene.Open("isEnglish=2").script;
		Scene.Pass(script, new Vector2(50, 600));
		Assert.Empty(GUI.drawn);
		Assert.Null(Application.levelAsked);
	}

	[Fact]
	public void AnyOtherCareerModeOpensFreePlay() {
		var script = Scene.Open("careerMode=2", "careerProgress=10").script;
		Scene.Pass(script, null);
		Assert.Equal(0, script.screen);
		Assert.Contains(GUI.drawn, drawn => drawn.name == "location1track1");
		Assert.DoesNotContain(GUI.drawn, drawn => drawn.kind == "label");
	}

	[Fact]
	public void LayoutAndClicksScaleEachAxisToTheScreen() {
		// Expected values equal the 960 by 640 rect (180, 60, 160, 160) times 1280/960 across and
		// 720/640 down; the click at (200, 700) hits the back button, which asks for the garage.
		var script = Scene.Open("1280x720").script;
		Scene.Pass(script, new Vector2(200, 700));
		AssertRect(DrawnRect("location1"), 240, 67.5f, 213.33f, 180);
		Assert.Equal("garage", Application.levelAsked);
	}
}
