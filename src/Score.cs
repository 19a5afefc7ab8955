/*
 * Draws the in-level HUD with score, best score and kill count, plus a pause menu whose buttons or
 * the R, E and M keys restart, resume or go to the main menu. Score, kills and the pause flag are
 * static, so they outlive scene loads and other scripts can read them. The score carries between
 * scenes through the "Sscore" PlayerPrefs key, and it is saved, along with a new best, once any
 * TimerClass timer reaches zero. Restart marks the current scene's TimerClass restart flag and
 * reloads the scene, and the next Start clears that flag again.
 */
using UnityEngine;

public class Score : MonoBehaviour {
	public static int score;
	public static bool isPausee;
	public static bool haha;
		public Texture pas;
	public Texture scoree;
	public Texture best;
	public Texture kill;
	private int bestScore;
	public static int kills;
	public static int previousscore;
	public bool Pause_ad;
	public GUISkin guiSkin;
	public	AdmobVNTIS_Interstitial x;
	
	void Start () {
		isPausee = false;
		haha = true;
		previousscore = 0;
		// When TimerClass0 flags a restart, neither branch runs and score keeps the value its
		// static field held before the reload. Otherwise scene 1 starts from zero and later scenes
		// resume the saved "Sscore".
		if (!TimerClass0.levelRestart) {
			if (Application.loadedLevel == 1) {
				score = 0;
			}
			else{
					score = PlayerPrefs.GetInt("Sscore");
			}
		}
		kills = 0;
		// Scene index n clears the restart flag of TimerClass(n-1). The flag Restart sets before
		// reloading therefore lasts only until this Start runs.
		if (Application.loadedLevel == 2) {
			TimerClass1.levelRestart = false;
		}
		if (Application.loadedLevel == 3) {
			TimerClass2.levelRestart = false;
		}
		if (Application.loadedLevel == 4) {
			TimerClass3.levelRestart = false;
		}
		if (Application.loadedLevel == 5) {
			TimerClass4.levelRestart = false;
		}
		if (Application.loadedLevel == 6) {
			TimerClass5.levelRestart = false;
		}
		if (Application.loadedLevel == 7) {
			TimerClass6.levelRestart = false;
		}
		if (Application.loadedLevel == 8) {
			TimerClass7.levelRestart = false;
		}
		if (Application.loadedLevel == 9) {
			TimerClass8.levelRestart = false;
		}
		if (Application.loadedLevel == 10) {
			TimerClass9.levelRestart = false;
		}
	}
	void Update () {
		// On any frame where a restart flag is still set, previousscore is taken off score again.
		// Start resets previousscore to 0 on every scene load.
		if (TimerClass1.levelRestart || TimerClass2.levelRestart || TimerClass3.levelRestart || TimerClass4.levelRestart || TimerClass5.levelRestart || TimerClass6.levelRestart || TimerClass7.levelRestart || TimerClass8.levelRestart || TimerClass9.levelRestart) {
			score = score - previousscore;
		}

		
	}
	void OnGUI(){
		if (!isPausee && haha) {
						// Escape only opens the menu while the HUD is showing, that is, when not
						// paused and TimerClass0 has not hidden it through haha.
						if (GUI.Button (new Rect (Screen.width * 0.01f, Screen.height * 0.03f, Screen.width * 0.07f, Screen.height * 0.1f), string.Empty, guiSkin.customStyles [31]) || Input.GetKeyDown (KeyCode.Escape)) {
								isPausee = true;
								Pause_ad=true;
						}
		
						GUI.DrawTexture (new Rect (Screen.width * 0.003f, Screen.height * 0.21f, Screen.width * 0.21f, Screen.height * 0.07f), scoree);
						GUI.DrawTexture (new Rect (Screen.width * 0.003f, Screen.height * 0.29f, Screen.width * 0.21f, Screen.height * 0.07f), best);
						GUI.DrawTexture (new Rect (Screen.width * 0.11f, Screen.height * 0.115f, Screen.width * 0.14f, Screen.height * 0.07f), kill);
						// The label's x position is (0.01 + 0.23) * 0.5 = 0.12 of the screen
						// width, which is 120 px on a 1000 px screen. The best-score label below
						// uses 0.45, giving 108 px.
						GUI.Label (new Rect ((Screen.width * 0.01f + Screen.width * 0.23f) * 0.5f, Screen.height * 0.217f, Screen.width * 0.1f, Screen.height * 0.1f), " " + score, guiSkin.customStyles [15]);
						GUI.Label (new Rect ((Screen.width * 0.01f + Screen.width * 0.23f) * 0.45f, Screen.height * 0.297f, Screen.width * 0.1f, Screen.height * 0.1f), " " + PlayerPrefs.GetInt ("bestscore"), guiSkin.customStyles [15]);
						GUI.Label (new Rect (Screen.width * 0.18f, Screen.height * 0.122f, Screen.width * 0.1f, Screen.height * 0.1f), " " + kills, guiSkin.customStyles [15]);
				}
		
		

		// This is checked on every OnGUI call, so the score is saved again on each call for as
		// long as a timer stays at or below zero.
		if (TimerClass0.myTimer <= 0 || TimerClass1.myTimer <= 0 || TimerClass2.myTimer <= 0 || TimerClass3.myTimer <= 0 || TimerClass4.myTimer <= 0 || TimerClass5.myTimer <= 0 || TimerClass6.myTimer <= 0 || TimerClass7.myTimer <= 0 || TimerClass8.myTimer <= 0 || TimerClass9.myTimer <= 0) {
			PlayerPrefs.SetInt ("Sscore", score);
			PlayerPrefs.Save ();
					
			// Because the test uses >=, a tie rewrites the same best score. A first run with no
			// stored "bestscore" reads 0 and saves any score that is not negative.
			if (score >= PlayerPrefs.GetInt ("bestscore")) {
				bestScore = score;
				PlayerPrefs.SetInt ("bestscore", bestScore);
				PlayerPrefs.Save ();

			}
		}
		if(isPausee){

			// Pause_ad is raised together with isPausee and cleared after the first call, so each
			// pause shows at most one interstitial.
			if(Pause_ad)
			{
				x.showInterstitial();
				Pause_ad = false;
			}
			GUI.DrawTexture(new Rect(Screen.width * 0.0f, Screen.height * 0.0f, Screen.width , Screen.height), pas);


						if (GUI.Button (new Rect (Screen.width * 0.15f, Screen.height * 0.57f, Screen.width * 0.2f, Screen.height * 0.13f), string.Empty, guiSkin.customStyles [10]) || Input.GetKeyDown (KeyCode.R)) {
								// Restart runs after a 2 second delay, and each press or R key
								// during the menu schedules another call.
								Invoke ("Restart", 2);
						}
						if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.57f, Screen.width * 0.2f, Screen.height * 0.13f), string.Empty, guiSkin.customStyles [30]) || Input.GetKeyDown (KeyCode.E)) {
								isPausee = false;
						}
						if (GUI.Button (new Rect (Screen.width * 0.65f, Screen.height * 0.57f, Screen.width * 0.2f, Screen.height * 0.13f), string.Empty, guiSkin.customStyles [9]) || Input.GetKeyDown (KeyCode.M)) {
								// isPausee is static and stays true through this load until the
								// next Score.Start resets it.
								Application.LoadLevel (0);

						}
		}
		
		

	}
			/// <summary>
			/// Maps scene index n to the TimerClass(n-1) flag, the same mapping Start uses to clear
			/// it. Scenes 0, 1 and above 10 set no flag before the reload.
			/// </summary>
			void Restart(){
				if (Application.loadedLevel == 2) {
						TimerClass1.levelRestart = true;
				}
				if (Application.loadedLevel == 3) {
						TimerClass2.levelRestart = true;
				}
				if (Application.loadedLevel == 4) {
						TimerClass3.levelRestart = true;
				}
				if (Application.loadedLevel == 5) {
						TimerClass4.levelRestart = true;
				}
				if (Application.loadedLevel == 6) {
						TimerClass5.levelRestart = true;
				}
				if (Application.loadedLevel == 7) {
						TimerClass6.levelRestart = true;
				}
				if (Application.loadedLevel == 8) {
						TimerClass7.levelRestart = true;
				}
				if (Application.loadedLevel == 9) {
						TimerClass8.levelRestart = true;
				}
				if (Application.loadedLevel == 10) {
						TimerClass9.levelRestart = true;
				}
				Application.LoadLevel (Application.loadedLevel);
				Invoke ("Restart", 2);
				Application.LoadLevel (Application.loadedLevel);
		}

}
