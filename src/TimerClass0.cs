/*
 * Counts a level down from 30 seconds, stops while Score is paused, and shows the remaining time
 * as minutes, seconds and hundredths. OnGUI picks the outcome each call. If Status5.died reaches 2
 * while time remains, it shows a mission-complete panel. If time runs out first, it shows a
 * level-failed panel and hides Score's HUD. Either panel disables player and enables cam, which
 * Start set the other way round. The complete panel's first button opens an objective panel, and
 * that panel's button loads the next scene two seconds later through load.
 */
using UnityEngine;

public class TimerClass0 : MonoBehaviour {
	public static bool levelRestart;
		public GameObject player;
	public static float myTimer;
	public Texture timerframe;
	public bool next = true;
	public bool isGameOver;
	public string textTime;
	private int minutes;
	private int seconds;
	private int fraction;
	private bool isInMyTimer;
	public bool indication;
	public bool startnow;
	public static int died;
	public static bool achieved;
	public Texture time;
	public GUISkin guiSkin;
	
	public Texture missioncomplete;
	public Texture missioncomplete1;
	public Texture levelfail;
	public Texture levelfail1;
	public GameObject cam;
	public bool level_second;
	public Texture objective_level2;
	public Texture objective2;
	public static bool Death_Ad = true;

	public static bool MissionComplete_bool;
	public static bool GameOver_bool;
	
	void Start () {

		next = true;
		player.SetActive (true);
		cam.SetActive (false);
		minutes = 0;
		seconds = 0;
		fraction = 0;
		// myTimer is static, and Score reads it to decide when to save the score.
		myTimer = 30;
		levelRestart = false;
		MissionComplete_bool = false;
		GameOver_bool = false;
					
	}
	
	
	void Update () {
		if (!Score.isPausee) {
			// The timer can fall below zero here. The failure branch in OnGUI then sets it back to
			// 0.
			myTimer -= Time.deltaTime;
		}
		isInMyTimer = true;
		// With myTimer at 65.5, minutes is 1, seconds is 5 and fraction is 6550 % 100 = 50.
		minutes = ((int)myTimer) / 60;
		seconds = ((int)myTimer) % 60;
		fraction = (int)(myTimer * 100) % 100;
		
		
	}
	
	void dead(){
	}
	void delay(){
		achieved = true;
	}
	
	void timestart(){
		indication = false;
		startnow = true;
	}
	
	

		void OnGUI(){
		
		GUI.DrawTexture (new Rect (Screen.width * 0.1f, Screen.height * 0.04f, Screen.width * 0.3f, Screen.height * 0.06f), time);
		
		// Setting myTimer to 1 on each call keeps the timer above zero, so the failure branch
		// cannot fire after a win. next turns false once the objective panel opens, which hides
		// this panel.
		if(Status5.died == 2 && myTimer > 0 && next){
						PlayerPrefs.SetInt ("Level1Completed", 1);
						MissionComplete_bool = true;
						myTimer = 1;
					cam.SetActive (true);
					player.SetActive (false);
					GUI.DrawTexture(new Rect(Screen.width * 0.31f,Screen.height *0.05f,Screen.width *0.42f,Screen.height* 0.9f),missioncomplete);
			GUI.DrawTexture (new Rect(Screen.width * 0.34f,Screen.height *0.37f,Screen.width *0.3f, Screen.height * 0.13f),missioncomplete1);
			if(GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.6f,Screen.width * 0.26f,Screen.height* 0.11f),string.Empty,guiSkin.customStyles[11])){
					level_second = true;
						
						}
			 if(GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.73f,Screen.width * 0.26f,Screen.height* 0.11f),string.Empty,guiSkin.customStyles[9])){
						Application.LoadLevel (0);
			
						}

		}
		
		// The died != 2 test keeps a won level from also showing the fail panel.
		if (myTimer <= 0 && Status5.died != 2){
			GameOver_bool = true;
			myTimer = 0;
				PlayerPrefs.SetInt ("GameOver", 0);
			Score.haha = false;
			cam.SetActive(true);
			player.SetActive (false);
			GUI.DrawTexture(new Rect(Screen.width * 0.31f,Screen.height *0.05f,Screen.width *0.42f,Screen.height* 0.9f),levelfail);
			GUI.DrawTexture (new Rect(Screen.width * 0.34f,Screen.height *0.37f,Screen.width *0.3f, Screen.height * 0.1f),levelfail1);
			if(GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.6f,Screen.width * 0.26f,Screen.height* 0.11f),string.Empty,guiSkin.customStyles[10]))
			{
				Application.LoadLevel (Application.loadedLevel);
				// The restart flag makes Score.Start keep the static score instead of reloading
				// "Sscore". This class's Start clears the flag again.
				levelRestart = true;
			}
			 if(GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.73f,Screen.width * 0.26f,Screen.height* 0.11f),string.Empty,guiSkin.customStyles[9]))
			{
				Application.LoadLevel (0);
			}
		}
		if(level_second){
			next = false;
			// This holds the timer at 1 while the objective panel is open, the same way the
			// complete panel does.
			myTimer = 1;
			GUI.DrawTexture(new Rect(Screen.width * 0.31f,Screen.height *0.05f,Screen.width *0.42f,Screen.height* 0.9f ),objective_level2);
			GUI.DrawTexture(new Rect(Screen.width * 0.33f,Screen.height *0.4f,Screen.width *0.3f,Screen.height* 0.04f ),objective2);
		 if(GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.6f,Screen.width * 0.26f,Screen.height* 0.11f),string.Empty,guiSkin.customStyles[8]))
			{
				PlayerPrefs.SetInt ("LevelSel2", 2);
				// The win counter is reset before loading, so the next level starts at zero.
				Status5.died = 0;
				Invoke ("load", 2f);
			}
			 if(GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.73f,Screen.width * 0.26f,Screen.height* 0.11f),string.Empty,guiSkin.customStyles[9]))
			{ 
				Application.LoadLevel (0);
			}
}
		if(isInMyTimer){
			// For example, 65.5 seconds left shows as "01:05:50".
			textTime = string.Format( "{0:00}:{1:00}:{2:00}" , minutes , seconds , fraction);
			GUI.Label(new Rect(Screen.width * 0.23f,Screen.height * 0.045f,Screen.width * 3 ,Screen.height*3),textTime,guiSkin.customStyles[15]);
		}
		
	}		
			
			/// <summary>
			/// Loads the scene at the next build index. It is called only through the two second
			/// Invoke from the objective panel.
			/// </summary>
			void load(){
				Application.LoadLevel (Application.loadedLevel + 1);
			}
}
