/*
 * Times a 130-second round that completes when the static enemyLength reaches 14 and fails when
 * the clock hits zero first. Start resets the statics and the display digits, Update counts down
 * unless Score.isPausee is set, and OnGUI draws the clock, a goal banner and the end panels.
 * Unlike the fail panel's buttons, the complete panel's first button reloads the current scene
 * instead of advancing.
 */
using UnityEngine;

public class TimerClass8 : MonoBehaviour
{
    public AdmobVNTIS_Interstitial x;

    public GameObject player;
    public static int enemyLength;
    public static float myTimer;
    public Texture timerframe;
    public bool label;
    public bool isGameOver;
    public string textTime;
    private int minutes;
    private int seconds;
    private int fraction;
    private bool isInMyTimer;
    public bool indication;
    public bool startnow = false;
    public static int died;
    public static bool levelRestart = false;
    public static bool achieved;
    public Texture time;
    public GUISkin guiSkin;
    public Texture missioncomplete;
    public Texture levelfail;
    public bool next;
    public bool LevelClear = true;
    public bool Death_Ad = true;
    public static bool min;
    public int i;
    public static bool MissionComplete_bool;
    public static bool GameOver_bool;

    void Start()
    {
        label = true;
        levelRestart = false;
        enemyLength = 0;
        next = false;
        player.SetActive(true);
        minutes = 0;
        seconds = 0;
        fraction = 0;
        // Begins at 130 seconds, which reads 02:10:00.
        myTimer = 130;
        MissionComplete_bool = false;
        GameOver_bool = false;
    }

    void Update()
    {
        // While the count stays at 14, each frame queues another showComplete, and the first to
        // fire, two seconds in, sets next.
        if (enemyLength == 14)
        {
            Invoke("showComplete", 2f);
        }

        if (!Score.isPausee)
        {
            myTimer -= Time.deltaTime;
        }
        isInMyTimer = true;
        // For 129.4 the cast gives 129, so minutes 2 and seconds 9; fraction is 40, shown as
        // 02:09:40.
        minutes = (int)myTimer / 60;
        seconds = (int)myTimer % 60;
        fraction = (int)(myTimer * 100) % 100;
        // Each held frame writes another double-resolution screenshot under a rising index.
        if (Input.GetKey(KeyCode.Z))
        {
            Application.CaptureScreenshot("ScreenShot" + i + ".png", 2);
            i++;
        }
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

    void OnGUI()
    {
        if (min)
        {
            GUI.Label(new Rect(Screen.width * 0.3f, Screen.height * 0.25f, Screen.width * 20, Screen.height * 20), " 2 Seconds Added", guiSkin.customStyles[15]);
            // Queued on every pass while min is true; the first to run, about three seconds later,
            // clears it.
            Invoke("hideTimeAdded", 3f);
        }


        GUI.DrawTexture(new Rect(Screen.width * 0.11f, Screen.height * 0.04f, Screen.width * 0.24f, Screen.height * 0.07f), time);

        if (label)
        {
            GUI.Label(new Rect(Screen.width * 0.35f, Screen.height * 0.3f, Screen.width * 0.6f, Screen.height * 0.1f), "Hunt 14 Deers in 130 sec", guiSkin.customStyles[0]);
            Invoke("hideLabel", 3f);
        }

        if (next == true)
        {
            // LevelClear keeps the interstitial to one request per instance, since this branch
            // repeats every pass.
            if (LevelClear)
            {
                x.showInterstitial();
                LevelClear = false;
            }
            // Resetting to 1 each pass keeps the fail test below false while this panel is up.
            myTimer = 1;
            PlayerPrefs.SetInt("Level8Completed", 1);
            MissionComplete_bool = true;
            player.SetActive(false);
            GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0, Screen.width, Screen.height), missioncomplete);

            // Sets levelRestart and reloads this scene, the same as the fail panel's first button.
            if (GUI.Button(new Rect(Screen.width * 0.38f, Screen.height * 0.43f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles[10]))
            {
                levelRestart = true;
                Application.LoadLevel(Application.loadedLevel);
            }
            if (GUI.Button(new Rect(Screen.width * 0.38f, Screen.height * 0.75f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles[9]))
            {
                Application.LoadLevel(0);
            }
        }

        // Status5.died equal to 14 keeps the fail panel closed at zero time.
        if (myTimer <= 0 && Status5.died != 14)
        {
            if (Death_Ad)
            {
                x.showInterstitial();
                Death_Ad = false;
            }
            // Clamping at 0 stops the display from running below zero.
            myTimer = 0;
            PlayerPrefs.SetInt("GameOver", 0);
            Score.haha = false;
            GameOver_bool = true;
            player.SetActive(false);
            GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0, Screen.width, Screen.height), levelfail);
            if (GUI.Button(new Rect(Screen.width * 0.38f, Screen.height * 0.43f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles[10]))
            {
                levelRestart = true;
                Application.LoadLevel(Application.loadedLevel);
            }
            if (GUI.Button(new Rect(Screen.width * 0.38f, Screen.height * 0.75f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles[9]))
            {
                Application.LoadLevel(0);
            }
        }
        // Drawn last so the clock text stays above the full-screen panels.
        if (isInMyTimer)
        {
            textTime = string.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);
            GUI.Label(new Rect(Screen.width * 0.2f, Screen.height * 0.045f, Screen.width * 3f, Screen.height * 3f), textTime, guiSkin.customStyles[15]);
        }

    }

    void hideTimeAdded()
    {
        min = false;
    }

    void load()
    {
        // Only starts the busy indicator; no scene is loaded here.
        Load();
    }

    void hideLabel()
    {
        label = false;
    }

    void showComplete()
    {
        // Set by the Invoke queued in Update once the count reaches 14.
        next = true;
    }
    void Load()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
    }
}
