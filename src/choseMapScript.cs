/*
 * Runs a menu scene for picking a race: Start reads the language flag, money and career state from
 * PlayerPrefs and positions the GUITextures, then OnGUI redraws an immediate-mode menu on a
 * 480x320 virtual canvas every GUI event. In career mode (screen 1) it shows the description for
 * the stored careerProgress and a start button that writes gameMode. Otherwise it offers three
 * locations, with 2 and 3 gated by PlayerPrefs keys, and two track buttons that write
 * locationIndex. Both paths then load the "loading" scene, and a back button loads "garage". The
 * isLockedShow flag hides the whole menu behind one panel until that panel is clicked.
 */
using UnityEngine;

public class choseMapScript : MonoBehaviour {
	
	public GUITexture footerUp;
	public GUITexture footerBottom;
	/// <summary>
	/// All buttons in this class pass an empty label, so each GUIStyle supplies the whole look of
	/// its button; the Eng variants are used only when isEnglish is 1.
	/// </summary>
	public GUIStyle buttonBack;
	public GUIStyle buttonStart;
	
	public GUIStyle buttonBackEng;
	public GUIStyle buttonStartEng;
	
	public GUITexture mainTexture;
	public GUITexture money;
	
	public Texture lockedTexture;

	public GUIText playerMoneyGUIText;
	
	/// <summary>
	/// Indexed by careerProgress as (tens digit - 1) * 6 + units digit, so progress 23 shows entry
	/// 9. The code reaches index 17, so both description arrays need 18 entries or drawing throws
	/// when that progress value is reached.
	/// </summary>
	public string[] racesDscription;
	public string[] racesDscriptionEng;
	
	public GUIStyle textStyle;
	
	/// <summary>
	/// Location and track styles are chosen per language; location N's tracks are drawn only while
	/// location equals N.
	/// </summary>
	public GUIStyle location1;
	public GUIStyle location2;
	public GUIStyle location3;
	
	public GUIStyle location1track1;
	public GUIStyle location1track2;
	public GUIStyle location2track1;
	public GUIStyle location2track2;
	public GUIStyle location3track1;
	public GUIStyle location3track2;
	
	public GUIStyle location1Eng;
	public GUIStyle location2Eng;
	public GUIStyle location3Eng;
	
	public GUIStyle location1track1Eng;
	public GUIStyle location1track2Eng;
	public GUIStyle location2track1Eng;
	public GUIStyle location2track2Eng;
	public GUIStyle location3track1Eng;
	public GUIStyle location3track2Eng;

	public GUIStyle lockedLocation;
	public GUIStyle lockedLocationEng;

	/// <summary>
	/// Set by clicking a locked location; while true only the locked panel is drawn, and clicking
	/// that panel clears it.
	/// </summary>
	public bool isLockedShow;
	
	public GUIStyle boxstyle;
	public GUISkin style = null;
	private Texture2D icon;

	private GUIStyle scrollPosition2 = null;
	
	/// <summary>
	/// Selects which pair of track buttons is drawn (1 to 3). It becomes 2 or 3 only through the
	/// unlocked branch of the matching location button.
	/// </summary>
	public int location = 1;
	private Vector2 scrollPosition = Vector2.zero;
	
	/// <summary>
	/// Overwritten in Start from PlayerPrefs, where a missing key reads as 0 and selects the first
	/// branch; with any value other than 0 or 1 OnGUI draws nothing.
	/// </summary>
	public int isEnglish = 1;
	
	public int careerMode;
	public int careerProgress;
	
	/// <summary>
	/// 1 means the career screen; any other value shows the free location picker.
	/// </summary>
	public int screen;

	public AudioClip click;

	void Start() {
		// Language is read before the first OnGUI, so the first frame already uses the right
		// branch.
		isEnglish = PlayerPrefs.GetInt("isEnglish");
		// GUITexture z sets draw order: mainTexture at -1 sits behind money (1) and the money text
		// (5).
		Vector3 position = mainTexture.transform.position;
		position.z = -1f;
		mainTexture.transform.position = position;
		// The inset is relative to the transform position, so (-w/2, -h/2, w, h) spans one full
		// screen centred on it.
		mainTexture.pixelInset = new Rect(-Screen.width/2, -Screen.height/2, Screen.width, Screen.height);
		
		
		// Width is 0.7 of the screen width and height keeps the 0.268 ratio, with the right and
		// top edges at half the screen size from the transform. On a 1000x600 screen this gives
		// width 700, height 187.6, x -200, y 112.4.
		footerUp.pixelInset = new Rect(Screen.width/2 - Screen.width*0.7f, Screen.height/2 - Screen.width*0.7f*0.268f, Screen.width*0.7f, Screen.width*0.7f*0.268f);
		// A full-width strip whose height is 0.19 of the screen width, anchored at the bottom-left
		// offset from the transform.
		footerBottom.pixelInset = new Rect(-Screen.width/2, -Screen.height/2, Screen.width, Screen.width*0.19f);

		// position still holds mainTexture's x and y, so money and its text share that anchor and
		// differ only in z.
		position.z = 1f;
		money.transform.position = position;
		money.pixelInset = new Rect(-Screen.width/15.5f, -Screen.height/2.3f, Screen.width/4, Screen.height/13);
		position.z = 5f;
		playerMoneyGUIText.transform.position = position;
		playerMoneyGUIText.pixelOffset = new Vector2(Screen.width/160.5f, -Screen.height/2.22f);
		// Font size follows screen height; a 600 px tall screen gives 50.
		playerMoneyGUIText.fontSize = Screen.height/12;
		// Shows 0 when no money has been stored.
		playerMoneyGUIText.text = PlayerPrefs.GetInt("playerMoney").ToString();
		
		careerMode = PlayerPrefs.GetInt("careerMode");
		careerProgress = PlayerPrefs.GetInt("careerProgress");
		
		// Only careerMode 1 forces the career screen; otherwise screen keeps its inspector value.
		if(careerMode == 1) {
			screen = 1;
		}
	}
	
	void OnGUI () {
		// Must run before any control so every Rect below is in 480x320 canvas units.
		AutoResize(480, 320);
		if(isEnglish == 0) {

			
			// Drawn first, and the other blocks test !isLockedShow. So a click that sets the flag
			// hides the remaining controls from that same pass onward.
			if(isLockedShow) {
				if(GUI.Button(new Rect(120, 30, 240, 200), "", lockedLocation)) {
					audio.PlayOneShot(click, 1f);
					isLockedShow = false;
				}
			}
			if(screen == 1 && !isLockedShow) {
				// Only progress values 10–15, 20–25 and 30–35 get a label. Any other value shows
				// no description and no start button, leaving only the back button.
				if(careerProgress == 10) {
					GUI.Label(new Rect(20, 255, 150, 50), racesDscription[0], textStyle);
				}
				if(careerProgress == 11) {
					GUI.Label(new Rect(20, 255, 150, 50), racesDscription[1], textStyle);
				}
				if(careerProgress == 12) {
					GUI.Label(new Rect(20, 255, 150, 50), racesDscription[2], textStyle);
				}
				if(careerProgress == 13) {
					GUI.Label(new Rect(20, 255, 150, 50), racesDscription[3], textStyle);
				}
				if(careerProgress == 14) {
					GUI.Label(new Rect(20, 255, 150, 50), racesDscription[4], textStyle);
				}
				if(careerProgress == 15) {
					GUI.Label(new Rect(20, 255, 150, 50), racesDscription[5], textStyle);
				}
				
				if(careerProgress == 20) {
					GUI.Label(new Rect(20, 255, 150, 50), racesDscription[6], textStyle);
				}
				if(careerProgress == 21) {
					GUI.Label(new Rect(20, 255, 150, 50), racesDscription[7], textStyle);
				}
				if(careerProgress == 22) {
					GUI.Label(new Rect(20, 255, 150, 50), racesDscription[8], textStyle);
				}
				if(careerProgress == 23) {
					GUI.Label(new Rect(20, 255, 150, 50), racesDscription[9], textStyle);
				}
				if(careerProgress == 24) {
					GUI.Label(new Rect(20, 255, 150, 50), racesDscription[10], textStyle);
				}
				if(careerProgress == 25) {
					GUI.Label(new Rect(20, 255, 150, 50), racesDscription[11], textStyle);
				}
				
				
				if(careerProgress == 30) {
					GUI.Label(new Rect(20, 255, 150, 50), racesDscription[12], textStyle);
				}
				if(careerProgress == 31) {
					GUI.Label(new Rect(20, 255, 150, 50), racesDscription[13], textStyle);
				}
				if(careerProgress == 32) {
					GUI.Label(new Rect(20, 255, 150, 50), racesDscription[14], textStyle);
				}
				if(careerProgress == 33) {
					GUI.Label(new Rect(20, 255, 150, 50), racesDscription[15], textStyle);
				}
				if(careerProgress == 34) {
					GUI.Label(new Rect(20, 255, 150, 50), racesDscription[16], textStyle);
				}
				if(careerProgress == 35) {
					GUI.Label(new Rect(20, 255, 150, 50), racesDscription[17], textStyle);
				}
				
				// The units digit picks the mode: 0 or 1 gives gameMode 0, and 2 to 5 give
				// gameMode 1 to 4. For example, 34 gives gameMode 3. The value groups don't
				// overlap, so at most one start button is drawn in the shared rect.
				if(careerProgress == 10 
				   || careerProgress == 11 
				   || careerProgress == 20
				   || careerProgress == 21
				   || careerProgress == 30
				   || careerProgress == 31
				   ) {
					if(GUI.Button(new Rect(395, 275, 80, 40), "", buttonStart)) {
						audio.PlayOneShot(click, 1f);
						// PlayerPrefs keeps the value across the scene load that follows.
						PlayerPrefs.SetInt("gameMode", 0);
						Application.LoadLevel("loading");
					}
				}
				
				if(careerProgress == 12 
				   || careerProgress == 22 
				   || careerProgress == 32
				   ) {
					if(GUI.Button(new Rect(395, 275, 80, 40), "", buttonStart)) {
						audio.PlayOneShot(click, 1f);
						PlayerPrefs.SetInt("gameMode", 1);
						Application.LoadLevel("loading");
					}
				}
				
				if(careerProgress == 13 
				   || careerProgress == 23 
				   || careerProgress == 33
				   ) {
					if(GUI.Button(new Rect(395, 275, 80, 40), "", buttonStart)) {
						audio.PlayOneShot(click, 1f);
						PlayerPrefs.SetInt("gameMode", 2);
						Application.LoadLevel("loading");
					}
				}
				
				if(careerProgress == 14 
				   || careerProgress == 24 
				   || careerProgress == 34
				   ) {
					if(GUI.Button(new Rect(395, 275, 80, 40), "", buttonStart)) {
						audio.PlayOneShot(click, 1f);
						PlayerPrefs.SetInt("gameMode", 3);
						Application.LoadLevel("loading");
					}
				}
				
				if(careerProgress == 15 
				   || careerProgress == 25 
				   || careerProgress == 35
				   ) {
					if(GUI.Button(new Rect(395, 275, 80, 40), "", buttonStart)) {
						audio.PlayOneShot(click, 1f);
						PlayerPrefs.SetInt("gameMode", 4);
						Application.LoadLevel("loading");
					}
				}
			}
			
			// The free picker replaces the career screen; the two are never drawn together.
			if(screen != 1 && !isLockedShow) {

				//1
				if (GUI.Button (new Rect (90f, 30f, 80, 80), "", location1 )){
					audio.PlayOneShot(click, 1f);
					location = 1;
				}
				
				//2
				if(!PlayerPrefs.HasKey("location2open")) {
					if (GUI.Button (new Rect (200f, 30f, 80, 80), "", location2 )){
						audio.PlayOneShot(click, 1f);
						isLockedShow = true;
					}
					// Drawn after the button so the lock icon appears on top, inset 10 units
					// inside the 80x80 button.
					GUI.DrawTexture(new Rect(210f, 40f, 60, 60), lockedTexture);
				}
				else {
					if (GUI.Button (new Rect (200f, 30f, 80, 80), "", location2 )){
						audio.PlayOneShot(click, 1f);
						location = 2;
					}
				}
				//3
				if(!PlayerPrefs.HasKey("location3open")) {
					if (GUI.Button (new Rect (310, 30f, 80, 80), "", location3 )){
						audio.PlayOneShot(click, 1f);
						isLockedShow = true;
					}
					GUI.DrawTexture(new Rect(320, 40f, 60, 60), lockedTexture);
				}
				else {
					if (GUI.Button (new Rect (310f, 30f, 80, 80), "", location3 )){
						audio.PlayOneShot(click, 1f);
						location = 3;
					}
				}

				//1
				if(location == 1) {
					if (GUI.Button (new Rect (90f, 130f, 120f, 120f), "", location1track1 )){
						audio.PlayOneShot(click, 1f);
						PlayerPrefs.SetInt("locationIndex", 10);
						Application.LoadLevel("loading");
					}
					
					if (GUI.Button (new Rect (270f, 130f, 120f, 120f), "", location1track2 )){
						audio.PlayOneShot(click, 1f);
						PlayerPrefs.SetInt("locationIndex", 11);
						Application.LoadLevel("loading");
					}
				}
				//2
				if(location == 2) {
					if (GUI.Button (new Rect (90f, 130f, 120f, 120f), "", location2track1 )){
						audio.PlayOneShot(click, 1f);
						PlayerPrefs.SetInt("locationIndex", 20);
						Application.LoadLevel("loading");
					}
					
					if (GUI.Button (new Rect (270f, 130f, 120f, 120f), "", location2track2 )){
						audio.PlayOneShot(click, 1f);
						PlayerPrefs.SetInt("locationIndex", 21);
						Application.LoadLevel("loading");
					}
				}
				//3
				if(location == 3) {
					if (GUI.Button (new Rect (90f, 130f, 120f, 120f), "", location3track1 )){
						audio.PlayOneShot(click, 1f);
						PlayerPrefs.SetInt("locationIndex", 30);
						Application.LoadLevel("loading");
					}
					
					if (GUI.Button (new Rect (270f, 130f, 120f, 120f), "", location3track2 )){
						audio.PlayOneShot(click, 1f);
						PlayerPrefs.SetInt("locationIndex", 31);
						Application.LoadLevel("loading");
					}
				}
			}
			
			// The && short-circuit keeps the back button undrawn while the locked panel is shown.
			// It leads to "garage" from both career and free screens.
			if(!isLockedShow && GUI.Button(new Rect(5f, 275, 80, 40), "", buttonBack)) {
				audio.PlayOneShot(click, 1f);
				Application.LoadLevel("garage");
			}
		}
		// Mirrors the branch above with the Eng styles and racesDscriptionEng, sharing textStyle
		// and lockedTexture; a change to one branch has to be copied to the other.
		if(isEnglish == 1) {
			
			
			if(isLockedShow) {
				if(GUI.Button(new Rect(120, 30, 240, 200), "", lockedLocationEng)) {
					audio.PlayOneShot(click, 1f);
					isLockedShow = false;
				}
			}
			if(screen == 1 && !isLockedShow) {
				if(careerProgress == 10) {
					GUI.Label(new Rect(20, 255, 150, 50), racesDscriptionEng[0], textStyle);
				}
				if(careerProgress == 11) {
					GUI.Label(new Rect(20, 255, 150, 50), racesDscriptionEng[1], textStyle);
				}
				if(careerProgress == 12) {
					GUI.Label(new Rect(20, 255, 150, 50), racesDscriptionEng[2], textStyle);
				}
				if(careerProgress == 13) {
					GUI.Label(new Rect(20, 255, 150, 50), racesDscriptionEng[3], textStyle);
				}
				if(careerProgress == 14) {
					GUI.Label(new Rect(20, 255, 150, 50), racesDscriptionEng[4], textStyle);
				}
				if(careerProgress == 15) {
					GUI.Label(new Rect(20, 255, 150, 50), racesDscriptionEng[5], textStyle);
				}
				
				if(careerProgress == 20) {
					GUI.Label(new Rect(20, 255, 150, 50), racesDscriptionEng[6], textStyle);
				}
				if(careerProgress == 21) {
					GUI.Label(new Rect(20, 255, 150, 50), racesDscriptionEng[7], textStyle);
				}
				if(careerProgress == 22) {
					GUI.Label(new Rect(20, 255, 150, 50), racesDscriptionEng[8], textStyle);
				}
				if(careerProgress == 23) {
					GUI.Label(new Rect(20, 255, 150, 50), racesDscriptionEng[9], textStyle);
				}
				if(careerProgress == 24) {
					GUI.Label(new Rect(20, 255, 150, 50), racesDscriptionEng[10], textStyle);
				}
				if(careerProgress == 25) {
					GUI.Label(new Rect(20, 255, 150, 50), racesDscriptionEng[11], textStyle);
				}
				
				
				if(careerProgress == 30) {
					GUI.Label(new Rect(20, 255, 150, 50), racesDscriptionEng[12], textStyle);
				}
				if(careerProgress == 31) {
					GUI.Label(new Rect(20, 255, 150, 50), racesDscriptionEng[13], textStyle);
				}
				if(careerProgress == 32) {
					GUI.Label(new Rect(20, 255, 150, 50), racesDscriptionEng[14], textStyle);
				}
				if(careerProgress == 33) {
					GUI.Label(new Rect(20, 255, 150, 50), racesDscriptionEng[15], textStyle);
				}
				if(careerProgress == 34) {
					GUI.Label(new Rect(20, 255, 150, 50), racesDscriptionEng[16], textStyle);
				}
				if(careerProgress == 35) {
					GUI.Label(new Rect(20, 255, 150, 50), racesDscriptionEng[17], textStyle);
				}
				
				// Same progress-to-gameMode mapping as the first branch; units digit 5 gives 4.
				if(careerProgress == 10 
				   || careerProgress == 11 
				   || careerProgress == 20
				   || careerProgress == 21
				   || careerProgress == 30
				   || careerProgress == 31
				   ) {
					if(GUI.Button(new Rect(395, 275, 80, 40), "", buttonStartEng)) {
						audio.PlayOneShot(click, 1f);
						PlayerPrefs.SetInt("gameMode", 0);
						Application.LoadLevel("loading");
						
					}
				}
				
				if(careerProgress == 12 
				   || careerProgress == 22 
				   || careerProgress == 32
				   ) {
					if(GUI.Button(new Rect(395, 275, 80, 40), "", buttonStartEng)) {
						audio.PlayOneShot(click, 1f);
						PlayerPrefs.SetInt("gameMode", 1);
						Application.LoadLevel("loading");
						
					}
				}
				
				if(careerProgress == 13 
				   || careerProgress == 23 
				   || careerProgress == 33
				   ) {
					if(GUI.Button(new Rect(395, 275, 80, 40), "", buttonStartEng)) {
						audio.PlayOneShot(click, 1f);
						PlayerPrefs.SetInt("gameMode", 2);
						Application.LoadLevel("loading");
						
					}
				}
				
				if(careerProgress == 14 
				   || careerProgress == 24 
				   || careerProgress == 34
				   ) {
					if(GUI.Button(new Rect(395, 275, 80, 40), "", buttonStartEng)) {
						audio.PlayOneShot(click, 1f);
						PlayerPrefs.SetInt("gameMode", 3);
						Application.LoadLevel("loading");
						
					}
				}
				
				if(careerProgress == 15 
				   || careerProgress == 25 
				   || careerProgress == 35
				   ) {
					if(GUI.Button(new Rect(395, 275, 80, 40), "", buttonStartEng)) {
						audio.PlayOneShot(click, 1f);
						PlayerPrefs.SetInt("gameMode", 4);
						Application.LoadLevel("loading");
						
					}
				}
			}
			
			
			if(screen != 1 && !isLockedShow) {
				
				//1
				if (GUI.Button (new Rect (90f, 30f, 80, 80), "", location1Eng )){
					audio.PlayOneShot(click, 1f);
					location = 1;
				}
				
				//2
				if(!PlayerPrefs.HasKey("location2open")) {
					if (GUI.Button (new Rect (200f, 30f, 80, 80), "", location2Eng )){
						audio.PlayOneShot(click, 1f);
						isLockedShow = true;
					}
					GUI.DrawTexture(new Rect(210f, 40f, 60, 60), lockedTexture);
				}
				else {
					if (GUI.Button (new Rect (200f, 30f, 80, 80), "", location2Eng )){
						audio.PlayOneShot(click, 1f);
						location = 2;
					}
				}
				//3
				if(!PlayerPrefs.HasKey("location3open")) {
					if (GUI.Button (new Rect (310, 30f, 80, 80), "", location3Eng )){
						audio.PlayOneShot(click, 1f);
						isLockedShow = true;
					}
					GUI.DrawTexture(new Rect(320, 40f, 60, 60), lockedTexture);
				}
				else {
					if (GUI.Button (new Rect (310f, 30f, 80, 80), "", location3Eng )){
						audio.PlayOneShot(click, 1f);
						location = 3;
					}
				}
				
				//1
				if(location == 1) {
					if (GUI.Button (new Rect (90f, 130f, 120f, 120f), "", location1track1Eng )){
						audio.PlayOneShot(click, 1f);
						PlayerPrefs.SetInt("locationIndex", 10);
						Application.LoadLevel("loading");
					}
					
					if (GUI.Button (new Rect (270f, 130f, 120f, 120f), "", location1track2Eng )){
						audio.PlayOneShot(click, 1f);
						PlayerPrefs.SetInt("locationIndex", 11);
						Application.LoadLevel("loading");
					}
				}
				//2
				if(location == 2) {
					if (GUI.Button (new Rect (90f, 130f, 120f, 120f), "", location2track1Eng )){
						audio.PlayOneShot(click, 1f);
						PlayerPrefs.SetInt("locationIndex", 20);
						Application.LoadLevel("loading");
					}
					
					if (GUI.Button (new Rect (270f, 130f, 120f, 120f), "", location2track2Eng )){
						audio.PlayOneShot(click, 1f);
						PlayerPrefs.SetInt("locationIndex", 21);
						Application.LoadLevel("loading");
					}
				}
				//3
				if(location == 3) {
					if (GUI.Button (new Rect (90f, 130f, 120f, 120f), "", location3track1Eng )){
						audio.PlayOneShot(click, 1f);
						PlayerPrefs.SetInt("locationIndex", 30);
						Application.LoadLevel("loading");
					}
					
					if (GUI.Button (new Rect (270f, 130f, 120f, 120f), "", location3track2Eng )){
						audio.PlayOneShot(click, 1f);
						PlayerPrefs.SetInt("locationIndex", 31);
						Application.LoadLevel("loading");
					}
				}
			}
			
			// Shown in free and career screens alike, hidden only by the locked panel.
			if(!isLockedShow && GUI.Button(new Rect(5f, 275, 80, 40), "", buttonBackEng)) {
				audio.PlayOneShot(click, 1f);
				Application.LoadLevel("garage");
			}
		}
	}
	/// <summary>
	/// Scales the GUI matrix so canvas coordinates stretch to the real screen, and IMGUI maps mouse
	/// input back through the same matrix. On 960x640 the scale is 2x2, so Rect(395,275,80,40)
	/// covers x 790–950 and y 550–630. On 1280x720 the scale is about 2.67 by 2.25, so controls
	/// stretch unevenly when the aspect ratio differs from 3:2.
	/// </summary>
	private void AutoResize(float canvasWidth, float canvasHeight) {
		Vector3 scale = new Vector3(Screen.width / canvasWidth, Screen.height / canvasHeight, 1.0f);
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
	}
}
