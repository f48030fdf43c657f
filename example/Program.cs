// The start. The scene is not in the project, so this does the engine's part and no more: it
// creates choseMapScript with its inspector values (blank placeholders named after their fields),
// calls Start, then runs one OnGUI pass per click and prints what the screen did.
// Its arguments are in README.md; with no click it runs one pass.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

var (script, clicks) = Scene.Open(args);
foreach (GUITexture texture in new[] { script.mainTexture, script.footerUp, script.footerBottom, script.money }) {
	System.Console.WriteLine($"{texture.name}: inset {texture.pixelInset}, z {texture.transform.position.z}");
}
GUIText text = script.playerMoneyGUIText;
System.Console.WriteLine($"{text.name}: offset ({text.pixelOffset.x}, {text.pixelOffset.y}), z {text.transform.position.z}, font size {text.fontSize}, text {text.text}");
if(clicks.Count == 0) {
	clicks.Add(null);
}
foreach (Vector2? click in clicks) {
	Scene.Pass(script, click);
	System.Console.WriteLine(click == null ? "OnGUI, no click:" : $"OnGUI, click at {click.Value.x},{click.Value.y}:");
	foreach (Drawn drawn in GUI.drawn) {
		System.Console.WriteLine($"  {drawn.kind} {drawn.name} at {drawn.rect}");
	}
	foreach (AudioClip clip in script.audio.played) {
		System.Console.WriteLine($"  played {clip.name}");
	}
	if(Application.levelAsked != null) {
		System.Console.WriteLine($"  asked for level {Application.levelAsked}");
	}
	System.Console.WriteLine($"  screen {script.screen}, location {script.location}, locked notice shown {script.isLockedShow}");
}
foreach (string key in new[] { "locationIndex", "gameMode" }) {
	if(PlayerPrefs.HasKey(key)) {
		System.Console.WriteLine($"{key} written: {PlayerPrefs.GetInt(key)}");
	}
}

/// <summary>The engine's part for the scene of the race-choice screen.</summary>
public static class Scene {
	/// <summary>Sets the screen size and PlayerPrefs from the arguments, creates the script as the
	/// scene would and calls Start. Returns the script and the clicks named in the arguments.</summary>
	public static (choseMapScript script, List<Vector2?> clicks) Open(params string[] args) {
		var clicks = new List<Vector2?>();
		Screen.width = 960;
		Screen.height = 640;
		foreach (string arg in args) {
			string[] parts = arg.Split('=', 'x', ',');
			if(arg.Contains('=')) {
				PlayerPrefs.SetInt(parts[0], int.Parse(parts[1]));
			}
			else if(arg.Contains('x')) {
				Screen.width = int.Parse(parts[0]);
				Screen.height = int.Parse(parts[1]);
			}
			else {
				clicks.Add(new Vector2(int.Parse(parts[0]), int.Parse(parts[1])));
			}
		}
		var script = new choseMapScript { audio = new AudioSource() };
		foreach (FieldInfo field in typeof(choseMapScript).GetFields()) {
			if(field.FieldType == typeof(GUIStyle)) {
				field.SetValue(script, new GUIStyle { name = field.Name });
			}
			else if(field.FieldType == typeof(GUITexture) || field.FieldType == typeof(GUIText)
			        || field.FieldType == typeof(Texture) || field.FieldType == typeof(AudioClip)) {
				var art = (UnityEngine.Object)System.Activator.CreateInstance(field.FieldType);
				art.name = field.Name;
				field.SetValue(script, art);
			}
		}
		script.racesDscription = Enumerable.Range(0, 18).Select(i => $"location {i / 6 + 1} race {i % 6} (ru)").ToArray();
		script.racesDscriptionEng = Enumerable.Range(0, 18).Select(i => $"location {i / 6 + 1} race {i % 6} (en)").ToArray();
		Call(script, "Start");
		return (script, clicks);
	}

	/// <summary>One OnGUI pass with this click, or none, after clearing what the last pass left.</summary>
	public static void Pass(choseMapScript script, Vector2? click) {
		GUI.drawn.Clear();
		GUI.click = click;
		script.audio.played.Clear();
		Application.levelAsked = null;
		Call(script, "OnGUI");
	}

	static void Call(choseMapScript script, string method) {
		typeof(choseMapScript).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(script, null);
	}
}
