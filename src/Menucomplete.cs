/*
 * Draws an immediate-mode main menu with a home screen, a settings panel and a level-select map,
 * plus a quit confirmation that replaces them all once Escape is pressed. Which screen draws is
 * chosen by flags each GUI pass: the static isQuit1 first, then first and issetting for home and
 * settings, then level for the map. Start makes sure the stored "MusicOn" and "SoundOn" strings
 * hold "True" or "False", and the settings buttons flip those strings together with the live
 * audio. On the map, the stored "LevelSelN" values decide whether each level shows a play button
 * or a lock notice; picking a level sets one start flag, whose go button calls a LoadScene method
 * after a delay.
 */
using UnityEngine;

public class Menucomplete : MonoBehaviour
{
	public AudioSource music;

	public bool sound_disable = true;

	public bool music_disable = true;

	private int i = 0;

	public Texture sound;

	public Texture music1;

	public Texture TextureButton;

	public Texture TextureButton1;

	public GUISkin guiSkin;

	public Texture p;

	public GUIStyle play;

	public Texture closeBtn;

	public bool issetting;

	/// <summary>
	/// Static, so every instance shares this flag and it keeps its value across scene loads for the
	/// life of the process.
	/// </summary>
	public static bool isQuit1 = false;

	/// <summary>
	/// True while the level-select map is shown; set by the home screen's level button and cleared
	/// by the map's back button.
	/// </summary>
	public bool level;

	public Texture soundDialogue;

	public Texture BG;

	public Texture BG1;

	public Texture BG2;

	public Texture settings;

	public Texture music_set;

	public Texture Quit;

	public bool start;

	public bool start1;

	public bool start2;

	public bool start3;

	public bool start4;

	public bool start5;

	public bool start6;

	public bool start7;
    public bool start8;
    public bool start9;

	public Texture objective;

	public Texture objectivee;

	public Texture objective1;

	public Texture objective2;

	public Texture objective3;

	public Texture objective4;

	public Texture objective5;

	public Texture objective6;

	public Texture objective7;

	public Texture objective8;

	/// <summary>
	/// Shared with Update and timer: set by any locked level button, and cleared by OnGUI once
	/// timer runs out.
	/// </summary>
	public bool Locked;

	private void Awake()
	{
		// Awake runs before Start and before any OnGUI pass, so these fields are filled before
		// anything reads them.
		TextureButton = sound;
		TextureButton1 = music1;
	}

	private void Start()
	{
		this.first = true;
		// Only an exact "False" is kept; a missing key or any other value is written back as
		// "True", so music and sound default to on. Only the stored strings change here;
		// music.mute and AudioListener.volume change only when a settings button is pressed.
		if (PlayerPrefs.GetString("MusicOn") == "False")
		{
			PlayerPrefs.SetString("MusicOn", "False");
			PlayerPrefs.Save();
		}
		else
		{
			PlayerPrefs.SetString("MusicOn", "True");
			PlayerPrefs.Save();
		}
		if (PlayerPrefs.GetString("SoundOn") == "False")
		{
			PlayerPrefs.SetString("SoundOn", "False");
			PlayerPrefs.Save();
		}
		else
		{
			PlayerPrefs.SetString("SoundOn", "True");
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// True while the home or settings screen draws; the map sets it false on every pass it draws,
	/// and its back button sets it true again.
	/// </summary>
	public bool first = true;

	/// <summary>
	/// Seconds the lock notice stays on screen.
	/// </summary>
	public float timer = 4f;

	private void Update()
	{
		// Update runs before OnGUI each frame. Trace: timer drops below 0 in Update, OnGUI that
		// same frame sees it and clears Locked, and the next Update resets it to 4 with no
		// decrement because Locked is now false.
		if (this.timer <= 0f)
		{
			this.timer = 4f;
		}
		// Once a frame here, as OnGUI runs several times a frame.
		if (this.Locked)
		{
			this.timer -= Time.deltaTime;
		}
	}

	private void OnGUI()
	{
		// GetKeyDown stays true for the whole frame, so the several OnGUI passes in that frame all
		// set the same flag.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Menucomplete.isQuit1 = true;
		}
		if (!Menucomplete.isQuit1)
		{
			if (this.first)
			{
				GUI.DrawTexture(new Rect(Screen.width * 0f, Screen.height * 0f, Screen.width, Screen.height), this.BG);
				// The settings panel draws over BG; the return below ends the pass, so neither the
				// trailing layout button nor the map block runs while settings is open.
				if (this.issetting)
				{
					GUI.DrawTexture(new Rect(Screen.width * 0f, Screen.height * 0f, Screen.width, Screen.height), this.BG1);
					GUI.DrawTexture(new Rect(Screen.width * 0.015f, Screen.height * 0.21f, Screen.width * 0.14f, Screen.height * 0.045f), this.settings);
					GUI.DrawTexture(new Rect(Screen.width * 0.17f, Screen.height * 0.42f, Screen.width * 0.15f, Screen.height * 0.17f), this.music_set);
					// The button's style shows the current state: style 4 while the stored value
					// is "True", style 5 otherwise. A press writes the opposite value and mutes or
					// unmutes only the music source.
					if (PlayerPrefs.GetString("MusicOn") == "True")
					{
						if (GUI.Button(new Rect(Screen.width * 0.65f, Screen.height * 0.52f, Screen.width * 0.06f, Screen.height * 0.08f), string.Empty, this.guiSkin.customStyles[4]))
						{
							PlayerPrefs.SetString("MusicOn", "False");
							this.music.mute = true;
							PlayerPrefs.Save();
						}
					}
					else if (GUI.Button(new Rect(Screen.width * 0.65f, Screen.height * 0.52f, Screen.width * 0.06f, Screen.height * 0.08f), string.Empty, this.guiSkin.customStyles[5]))
					{
						PlayerPrefs.SetString("MusicOn", "True");
						this.music.mute = false;
						PlayerPrefs.Save();
					}
					if (PlayerPrefs.GetString("SoundOn") == "True")
					{
						if (GUI.Button(new Rect(Screen.width * 0.65f, Screen.height * 0.41f, Screen.width * 0.06f, Screen.height * 0.08f), string.Empty, this.guiSkin.customStyles[6]))
						{
							PlayerPrefs.SetString("SoundOn", "False");
							// Unlike the music toggle, this sets the global listener volume, which
							// silences every audio source, the music included.
							AudioListener.volume = 0f;
							PlayerPrefs.Save();
						}
					}
					else if (GUI.Button(new Rect(Screen.width * 0.65f, Screen.height * 0.41f, Screen.width * 0.06f, Screen.height * 0.08f), string.Empty, this.guiSkin.customStyles[7]))
					{
						PlayerPrefs.SetString("SoundOn", "True");
						AudioListener.volume = 1f;
						PlayerPrefs.Save();
					}
					// Replaces the active skin's button style, then draws texture p as an
					// auto-layout button at the top left; its click result is not read, so it only
					// displays.
					GUI.skin.button = this.play;
					GUILayout.Button(this.p);
					if (GUI.Button(new Rect(Screen.width * 0.03f, Screen.height * 0.88f, Screen.width * 0.23f, Screen.height * 0.1f), string.Empty, this.guiSkin.customStyles[20]))
					{
						this.issetting = false;
					}
					return;
				}
				else
				{
					// The four home buttons sit in one row at 72% of the height, each 20% wide,
					// starting at 7%, 28%, 49% and 70% of the width: level select, share, more
					// games and settings.
					if (GUI.Button(new Rect(Screen.width * 0.7f, Screen.height * 0.72f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, this.guiSkin.customStyles[2]))
					{
						this.issetting = true;
					}
					GUI.skin.button = this.play;
					GUILayout.Button(this.p);
					if (GUI.Button(new Rect(Screen.width * 0.07f, Screen.height * 0.72f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, this.guiSkin.customStyles[1]))
					{
						this.level = true;
					}

					if (GUI.Button(new Rect(Screen.width * 0.28f, Screen.height * 0.72f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, this.guiSkin.customStyles[3]))
					{
						// The share link is skipped when running inside the Windows editor.
						if (Application.platform != RuntimePlatform.WindowsEditor)
						{
							Application.OpenURL("http://www.facebook.com/sharer.php?u='https://play.google.com/store/apps/details?id=com.taldadex.jurrasic.shooter.trex");
						}
					}
					if (GUI.Button(new Rect(Screen.width * 0.49f, Screen.height * 0.72f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, this.guiSkin.customStyles[18]))
					{
						Application.OpenURL("https://play.google.com/store/apps/developer?id=TaldaDex");
					}
				}
			}
			// Reached on home screen passes and on map passes, where first is false; settings
			// passes have already returned above.
			GUI.skin.button = this.play;
			GUILayout.Button(this.p);
		}
		if (Menucomplete.isQuit1)
		{
			GUI.DrawTexture(new Rect(Screen.width * 0f, Screen.height * 0f, Screen.width, Screen.height), this.Quit);
			// The style 13 button quits the application; the style 12 button clears the flag, and
			// the next pass draws whatever screen the other flags select.
			if (GUI.Button(new Rect(Screen.width * 0.28f, Screen.height * 0.6f, Screen.width * 0.17f, Screen.height * 0.08f), string.Empty, this.guiSkin.customStyles[13]))
			{
				Application.Quit();
			}
			if (GUI.Button(new Rect(Screen.width * 0.53f, Screen.height * 0.6f, Screen.width * 0.17f, Screen.height * 0.08f), string.Empty, this.guiSkin.customStyles[12]))
			{
				Menucomplete.isQuit1 = false;
			}
			print("Yes button clicked");
			GUI.skin.button = this.play;
			GUILayout.Button(this.p);
		}
		else if (this.level)
		{
			// Set on every map pass so the home screen block above is skipped while the map is
			// open.
			this.first = false;
			GUI.DrawTexture(new Rect(Screen.width * 0f, Screen.height * 0f, Screen.width, Screen.height), this.BG2);
			// Read on every pass. A level counts as unlocked only when its key holds its own
			// number, for example LevelSel3 must be 3; a missing key reads 0, so that level stays
			// locked.
			int unlocked2 = PlayerPrefs.GetInt("LevelSel2", 0);
			int unlocked3 = PlayerPrefs.GetInt("LevelSel3", 0);
			int unlocked4 = PlayerPrefs.GetInt("LevelSel4", 0);
			int unlocked5 = PlayerPrefs.GetInt("LevelSel5", 0);
			// For levels 4 and 5 the lock button and the play button below share the same
			// rectangle, so each spot shows one or the other; levels 2 and 3 put their locked and
			// unlocked buttons in different places.
			if (unlocked2 != 2 && GUI.Button(new Rect(Screen.width * 0.45f, Screen.height * 0.3f, Screen.width * 0.1f, Screen.height * 0.14f), string.Empty, this.guiSkin.customStyles[17]))
			{
				this.Locked = true;
			}
			if (unlocked3 != 3 && GUI.Button(new Rect(Screen.width * 0.65f, Screen.height * 0.3f, Screen.width * 0.1f, Screen.height * 0.14f), string.Empty, this.guiSkin.customStyles[17]))
			{
				this.Locked = true;
			}
			if (unlocked4 != 4 && GUI.Button(new Rect(Screen.width * 0.36f, Screen.height * 0.55f, Screen.width * 0.1f, Screen.height * 0.14f), string.Empty, this.guiSkin.customStyles[17]))
			{
				this.Locked = true;
			}
			if (unlocked5 != 5 && GUI.Button(new Rect(Screen.width * 0.56f, Screen.height * 0.55f, Screen.width * 0.1f, Screen.height * 0.14f), string.Empty, this.guiSkin.customStyles[17]))
			{
				this.Locked = true;
			}
			if (this.Locked)
			{
				// The notice keeps drawing until the timer clears Locked, even if another locked
				// button is pressed meanwhile.
				GUI.DrawTexture(new Rect(Screen.width * 0.25f, Screen.height * 0.085f, Screen.width * 0.5f, Screen.height * 0.07f), this.objectivee);
				// Update counts timer down only while the notice shows. When it reaches 0 the
				// notice hides, and Update puts timer back to 4 for the next locked press.
				if (this.timer <= 0f)
				{
					this.Locked = false;
				}
			}
			if (this.i == 0)
			{
				// Level 1 has no unlock check. Each play button sets one start flag and clears the
				// rest, so at most one objective and go button pair draws. Levels 1 to 5 map to
				// start, start1, start2, start3 and start4.
				if (this.i == 0 && GUI.Button(new Rect(Screen.width * 0.26f, Screen.height * 0.3f, Screen.width * 0.1f, Screen.height * 0.14f), string.Empty, this.guiSkin.customStyles[19]))
				{
					this.start = true;
					this.start1 = false;
					this.start2 = false;
					this.start3 = false;
					this.start4 = false;
					this.start5 = false;
					this.start6 = false;
					this.start7 = false;
				}
				if (unlocked2 == 2 && GUI.Button(new Rect(Screen.width * 0.35f, Screen.height * 0.21f, Screen.width * 0.1f, Screen.height * 0.14f), string.Empty, this.guiSkin.customStyles[19]))
				{
					this.start = false;
					this.start1 = true;
					this.start2 = false;
					this.start3 = false;
					this.start4 = false;
					this.start5 = false;
					this.start6 = false;
					this.start7 = false;
				}
				if (unlocked3 == 3 && GUI.Button(new Rect(Screen.width * 0.5f, Screen.height * 0.515f, Screen.width * 0.1f, Screen.height * 0.14f), string.Empty, this.guiSkin.customStyles[19]))
				{
					this.start2 = true;
					this.start = false;
					this.start1 = false;
					this.start3 = false;
					this.start4 = false;
					this.start5 = false;
					this.start6 = false;
					this.start7 = false;
				}
				if (unlocked4 == 4 && GUI.Button(new Rect(Screen.width * 0.36f, Screen.height * 0.55f, Screen.width * 0.1f, Screen.height * 0.14f), string.Empty, this.guiSkin.customStyles[19]))
				{
					this.start3 = true;
					this.start = false;
					this.start1 = false;
					this.start2 = false;
					this.start4 = false;
					this.start5 = false;
					this.start6 = false;
					this.start7 = false;
				}
				if (unlocked5 == 5 && GUI.Button(new Rect(Screen.width * 0.56f, Screen.height * 0.55f, Screen.width * 0.1f, Screen.height * 0.14f), string.Empty, this.guiSkin.customStyles[19]))
				{
					this.start4 = true;
					this.start = false;
					this.start1 = false;
					this.start3 = false;
					this.start2 = false;
					this.start5 = false;
					this.start6 = false;
					this.start7 = false;
				}
				// Back clears level and every selection and sets first, so the next pass draws the
				// home screen again.
				if (GUI.Button(new Rect(Screen.width * 0.03f, Screen.height * 0.88f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, this.guiSkin.customStyles[20]))
				{
					this.level = false;
					this.first = true;
					this.start7 = false;
					this.start = false;
					this.start1 = false;
					this.start3 = false;
					this.start4 = false;
					this.start5 = false;
					this.start6 = false;
					this.start2 = false;
				}
			}
			if (this.start)
			{
				// Each start flag shows its own objective texture along the bottom and a go button
				// at the bottom right; start through start4 lead to LoadScene1 through LoadScene5,
				// so the build index equals the level number.
				GUI.DrawTexture(new Rect(Screen.width * 0.25f, Screen.height * 0.87f, Screen.width * 0.35f, Screen.height * 0.1f), this.objective1);
				if (GUI.Button(new Rect(Screen.width * 0.77f, Screen.height * 0.88f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, this.guiSkin.customStyles[8]))
				{
					// Invoke finds the method by its string name. Renaming a LoadScene method
					// breaks this call without a compile error. The 2 second delay allows a second
					// press before the first call runs, which queues another load.
					Invoke("LoadScene1", 2f);
				}
			}
			if (this.start1)
			{
				GUI.DrawTexture(new Rect(Screen.width * 0.25f, Screen.height * 0.87f, Screen.width * 0.35f, Screen.height * 0.1f), this.objective2);
				if (GUI.Button(new Rect(Screen.width * 0.77f, Screen.height * 0.88f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, this.guiSkin.customStyles[8]))
				{
					Invoke("LoadScene2", 2f);
				}
			}
			if (this.start2)
			{
				GUI.DrawTexture(new Rect(Screen.width * 0.25f, Screen.height * 0.87f, Screen.width * 0.35f, Screen.height * 0.1f), this.objective3);
				if (GUI.Button(new Rect(Screen.width * 0.77f, Screen.height * 0.88f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, this.guiSkin.customStyles[8]))
				{
					Invoke("LoadScene3", 2f);
				}
			}
			if (this.start3)
			{
				GUI.DrawTexture(new Rect(Screen.width * 0.25f, Screen.height * 0.87f, Screen.width * 0.35f, Screen.height * 0.1f), this.objective4);
				if (GUI.Button(new Rect(Screen.width * 0.77f, Screen.height * 0.88f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, this.guiSkin.customStyles[8]))
				{
					Invoke("LoadScene4", 2f);
				}
			}
			if (this.start4)
			{
				GUI.DrawTexture(new Rect(Screen.width * 0.25f, Screen.height * 0.87f, Screen.width * 0.35f, Screen.height * 0.1f), this.objective5);
				if (GUI.Button(new Rect(Screen.width * 0.77f, Screen.height * 0.88f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, this.guiSkin.customStyles[8]))
				{
					Invoke("LoadScene5", 2f);
				}
			}
			if (this.start5)
			{
				GUI.DrawTexture(new Rect(Screen.width * 0.25f, Screen.height * 0.87f, Screen.width * 0.35f, Screen.height * 0.1f), this.objective6);
				if (GUI.Button(new Rect(Screen.width * 0.77f, Screen.height * 0.88f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, this.guiSkin.customStyles[8]))
				{
					Invoke("LoadScene6", 2f);
				}
			}
			if (this.start6)
			{
				GUI.DrawTexture(new Rect(Screen.width * 0.25f, Screen.height * 0.87f, Screen.width * 0.35f, Screen.height * 0.1f), this.objective7);
				if (GUI.Button(new Rect(Screen.width * 0.77f, Screen.height * 0.88f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, this.guiSkin.customStyles[8]))
				{
					Invoke("LoadScene7", 2f);
				}
			}
			if (this.start7)
			{
				GUI.DrawTexture(new Rect(Screen.width * 0.25f, Screen.height * 0.87f, Screen.width * 0.35f, Screen.height * 0.1f), this.objective8);
				if (GUI.Button(new Rect(Screen.width * 0.77f, Screen.height * 0.88f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, this.guiSkin.customStyles[8]))
				{
					Invoke("LoadScene8", 2f);
				}
			}
		}
	}

	/// <summary>
	/// These methods map to build indices in Build Settings order: LoadSceneN loads N.
	/// </summary>
	private void LoadScene1()
	{
		// The activity indicator starts before the scene load so a spinner shows while it runs.
		this.Load();
		Application.LoadLevel(1);
	}

	private void LoadScene2()
	{
		this.Load();
		Application.LoadLevel(2);
	}

	private void LoadScene3()
	{
		this.Load();
		Application.LoadLevel(3);
	}

	private void LoadScene4()
	{
		this.Load();
		Application.LoadLevel(4);
	}

	private void LoadScene5()
	{
		this.Load();
		Application.LoadLevel(5);
	}

	private void LoadScene6()
	{
		this.Load();
		Application.LoadLevel(6);
	}

	private void LoadScene7()
	{
		this.Load();
		Application.LoadLevel(7);
	}

	private void LoadScene8()
	{
		this.Load();
		Application.LoadLevel(8);
	}

	private void LoadScene9()
	{
		this.Load();
		Application.LoadLevel(9);
	}

	private void LoadScene10()
	{
		this.Load();
		Application.LoadLevel(10);
	}

	private void Load()
	{
		// Sets the spinner style to the large size, then starts it; nothing here stops it again.
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
	}
}
