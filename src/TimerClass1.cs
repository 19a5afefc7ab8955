/*
 * Runs a 40-second countdown for the level and draws its timer, intro text and end screens. Update
 * lowers the static myTimer unless Score.isPausee is set, then splits it into minutes, seconds and
 * hundredths for OnGUI to show. When Status5.died reaches 4 with time left, showComplete sets next
 * two seconds later and the completion screen appears. If the timer reaches zero first, the
 * failure screen appears instead. Buttons on these screens reload the scene, load the next one, or
 * go to scene 0.
 */
using UnityEngine;

public class TimerClass1 : MonoBehaviour {
	public AdmobVNTIS_Interstitial x;

	public GameObject player;
	public static float myTimer;
	public bool isGameOver = false;
	public string textTime;
	private int minutes, seconds, fraction;
	private bool isInMyTimer = false;
	public bool indication = false;
	public bool startnow = false;
	public bool Death_Ad = true;
	public bool LevelClearAdd = true;
	public static int died = 0;
	public Texture time;
	public GUISkin guiSkin;
	public bool next = false;
	public Texture missioncomplete;
	public Texture levelfail;
	public bool MissionComplete_bool = false;
	public bool GameOver_bool = false;
	public static bool achieved = false;
	public static bool levelRestart = false;
	public bool label = false;

	void Start()
	{label = true;
		levelRestart = false;
		next = false;
		player.SetActive(true);
		minutes = 0;
		seconds = 0;
		fraction = 0;
		myTimer = 40.0f;
		MissionComplete_bool = false;
		GameOver_bool = false;
	}
	void Update()
	{
		if (!Score.isPausee)
		{
			myTimer -= Time.deltaTime;
		}
		isInMyTimer = true;
		minutes = ((int)myTimer) / 60;
		seconds = ((int)myTimer) % 60;
		// Hundredths of a second, e.g. myTimer 12.345 gives 1234 % 100 = 34, shown as 00:12:34.
		fraction = (int)(myTimer * 100.0f) % 100;
	}
	void dead()
	{
	}
	void delay()
	{
		achieved = true;

	}
	void timestart()
	{
		indication = false;
		startnow = true;
	}

	void OnGUI() {

		GUI.DrawTexture(new Rect(Screen.width * 0.11f, Screen.height * 0.04f, Screen.width * 0.24f, Screen.height * 0.07f), time);
		if (label) {
			GUI.Label(new Rect(Screen.width * 0.33f, Screen.height * 0.30f, Screen.width * 0.6f, Screen.height * 0.1f), "Hunt 4 Dinosaurs in 40 sec", guiSkin.customStyles[0]);		
			// OnGUI can run several times per frame, so this is scheduled again on each call until
			// hideLabel clears label about 3 seconds later.
			Invoke ("hideLabel", 3f);
		}
		if (Status5.died == 4&&myTimer>0) {
			Invoke("showComplete",2);
		}
		if (next) {

			if (LevelClearAdd)
			{
				x.showInterstitial();
				LevelClearAdd = false;
			}
			MissionComplete_bool = true;
			// Holding myTimer at 1 keeps the failure branch below, which needs myTimer <= 0, from
			// running alongside completion.
			myTimer = 1;
			player.SetActive (false);
			GUI.DrawTexture(new Rect(Screen.width * 0f, Screen.height * 0f, Screen.width, Screen.height), missioncomplete);
			if (GUI.Button (new Rect (Screen.width * 0.3f, Screen.height * 0.57f, Screen.width * 0.2f, Screen.height * 0.13f), string.Empty, guiSkin.customStyles [11])) {
				Status5.died = 0;
				Invoke ("load", 2f);
			}
			if (GUI.Button (new Rect (Screen.width * 0.55f, Screen.height * 0.57f, Screen.width * 0.2f, Screen.height * 0.13f), string.Empty, guiSkin.customStyles [9])) {
				Application.LoadLevel (0);
			}
		}
		if (myTimer <= 0 && Status5.died != 4) {
			if (Death_Ad)
			{
				x.showInterstitial();
				Death_Ad = false;
			}
			Score.haha = false;
			GameOver_bool = true;
			// Clamping at 0 keeps the display at 00:00:00 instead of showing negative values.
			myTimer = 0;
			player.SetActive (false);
			GUI.DrawTexture (new Rect (Screen.width * 0f, Screen.height * 0f, Screen.width, Screen.height), levelfail);
			if (GUI.Button (new Rect (Screen.width * 0.3f, Screen.height * 0.57f, Screen.width * 0.2f, Screen.height * 0.13f), string.Empty, guiSkin.customStyles [10])) {
				levelRestart = true;
				Application.LoadLevel (Application.loadedLevel);
			}

			if (GUI.Button (new Rect (Screen.width * 0.55f, Screen.height * 0.57f, Screen.width * 0.2f, Screen.height * 0.13f), string.Empty, guiSkin.customStyles [9])) {
				Application.LoadLevel (0);
			}
		}
		// isInMyTimer is set only by Update, so the fields read here have been computed at least
		// once.
		if (isInMyTimer) {

			textTime = string.Format ("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);
			GUI.Label (new Rect (Screen.width * 0.2f, Screen.height * 0.045f, Screen.width * 3f, Screen.height * 3f), textTime, guiSkin.customStyles [15]);
		}
	}

	void load(){
		// Stores 3 under LevelSel3, starts the activity indicator, then loads the next scene in
		// build order.
		PlayerPrefs.SetInt ("LevelSel3", 3);
		Load ();
		Application.LoadLevel (Application.loadedLevel + 1);
	}

	void hideLabel(){
		label = false;
	}
	void showComplete(){
		next = true;
	}
	private void Load()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
	}
	}
