/*
 * Counts down a 120-second round that succeeds when the static enemyLength reaches 14 and fails
 * when time runs out first. Start clears the per-round statics, Update lowers the clock and splits
 * it into minutes, seconds and hundredths, and OnGUI draws the clock, a timed goal banner and the
 * end panels with their buttons. The ad guards here are static and are not reset in Start, so
 * their state carries over between rounds. Delayed actions are queued with Invoke using method
 * names.
 */
using UnityEngine;

public class TimerClass7 : MonoBehaviour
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
    public static bool levelRestart;
    public static bool achieved;
    public Texture time;
    public GUISkin guiSkin;
    public Texture missioncomplete;
    public Texture levelfail;
    public bool next;
    public static bool min;
    public int i;
    public static bool MissionComplete_bool;
    public static bool GameOver_bool;
    /// <summary>
    /// Both flags are static and set only when the type is first loaded; Start leaves them alone,
    /// so once an ad has shown, later rounds in the same app run skip that ad.
    /// </summary>
    public static bool LevelClear=true;
    public static bool Death_Ad=true;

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
        // Starts at 120 seconds, which reads 02:00:00.
        myTimer = 120;
        MissionComplete_bool = false;
        GameOver_bool = false;
    }

    void Update()
    {
        // Invoke repeats each frame at 14. The first showComplete to fire completes the round.
        if (enemyLength == 14)
        {
            Invoke("showComplete", 2f);
        }

        if (!Score.isPausee)
        {
            myTimer -= Time.deltaTime;
        }
        isInMyTimer = true;
        // For 119.75 the parts are 1, 59 and 75, shown as 01:59:75.
        minutes = (int)myTimer / 60;
        seconds = (int)myTimer % 60;
        fraction = (int)(myTimer * 100) % 100;
        // Each held frame writes another double-resolution screenshot under a new index.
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
            // hideTimeAdded clears min about three seconds after the first of these queued calls.
            Invoke("hideTimeAdded", 3f);
        }


        GUI.DrawTexture(new Rect(Screen.width * 0.11f, Screen.height * 0.04f, Screen.width * 0.24f, Screen.height * 0.07f), time);

        if (label)
        {
            GUI.Label(new Rect(Screen.width * 0.35f, Screen.height * 0.3f, Screen.width * 0.6f, Screen.height * 0.1f), "Hunt 14 Deers in 120 sec", guiSkin.customStyles[0]);
            // The banner stays until the first queued hideLabel runs, about three seconds later.
            Invoke("hideLabel", 3f);
        }

        if (next == true)
        {
            if (LevelClear)
            {
                x.showInterstitial();
                LevelClear = false;
            }
            // Kept at 1 on each pass so the fail check below stays false while this panel shows.
            myTimer = 1;
            PlayerPrefs.SetInt("Level7Completed", 1);
            MissionComplete_bool = true;
            player.SetActive(false);
            GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0, Screen.width, Screen.height), missioncomplete);

            if (GUI.Button(new Rect(Screen.width * 0.38f, Screen.height * 0.43f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles[11]))
            {
                Status5.died = 0;
                // A delayed load; repeated clicks queue more of them.
                Invoke("load", 2f);
            }
            if (GUI.Button(new Rect(Screen.width * 0.38f, Screen.height * 0.75f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles[9]))
            {
                Application.LoadLevel(0);
            }
        }

        // With Status5.died at 14 the fail panel stays closed even after time runs out.
        if (myTimer <= 0 && Status5.died != 14)
        {
            if (Death_Ad)
            {
                x.showInterstitial();
                Death_Ad = false;
            }
            // Clamping holds the display at 00:00:00 instead of counting below zero.
            myTimer = 0;
            GameOver_bool = true;
            PlayerPrefs.SetInt("GameOver", 0);
            Score.haha = false;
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
        // Drawn after the end panels, so the clock stays visible on top of them.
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
        // Saves 8 under LevelSel8, shows the busy indicator, then advances to the next scene in
        // build order.
        PlayerPrefs.SetInt("LevelSel8", 8);
        Load();
        Application.LoadLevel(Application.loadedLevel + 1);
    }

    void hideLabel()
    {
        label = false;
    }

    void showComplete()
    {
        next = true;
    }
    void Load()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
    }
}
