/*
 * Runs one timed hunting round. Start resets the shared static state and sets an 80-second clock.
 * Update counts the clock down while play is not paused and splits it into the digits that are
 * shown. OnGUI draws the clock and the goal text, and when the round ends it draws a full-screen
 * complete or fail panel with its buttons. Completion follows the static enemyLength reaching 10,
 * and failure follows the clock reaching zero. Delayed steps are queued with Invoke by method
 * name, so renaming those methods stops them from running without any error.
 */
using UnityEngine;

public class TimerClass5 : MonoBehaviour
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
        // Static fields keep their values across scene loads, so without these resets a restart
        // through LoadLevel would begin with the old count and end flags.
        levelRestart = false;
        enemyLength = 0;
        next = false;
        player.SetActive(true);
        minutes = 0;
        seconds = 0;
        fraction = 0;
        // This is the round length in seconds; 80 first shows as 01:20:00.
        myTimer = 80;
        MissionComplete_bool = false;
        GameOver_bool = false;
    }

    void Update()
    {
        // Update calls Invoke again every frame while the count stays at 10. Each call queues
        // another showComplete, so next turns true about two seconds after the first one.
        if (enemyLength == 10)
        {
            Invoke("showComplete", 2f);
        }

        // While Score.isPausee is true the clock holds, and the digits below are still recomputed
        // from the frozen value.
        if (!Score.isPausee)
        {
            myTimer -= Time.deltaTime;
        }
        isInMyTimer = true;
        // The cast binds before the division, so 75.25 gives minutes 1, seconds 15 and fraction
        // 25, shown as 01:15:25.
        minutes = (int)myTimer / 60;
        seconds = (int)myTimer % 60;
        fraction = (int)(myTimer * 100) % 100;
        // GetKey is true on every frame the key is held, so holding Z writes one file per frame
        // with a rising index; the 2 doubles the capture resolution.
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

        // OnGUI runs several times a frame, so Invoke is queued repeatedly while min holds.
        // hideTimeAdded clears the flag about three seconds after the first call.
        if (min)
        {
            GUI.Label(new Rect(Screen.width * 0.3f, Screen.height * 0.25f, Screen.width * 20, Screen.height * 20), "4 Seconds Added", guiSkin.customStyles[15]);
            Invoke("hideTimeAdded", 3f);
        }


        GUI.DrawTexture(new Rect(Screen.width * 0.11f, Screen.height * 0.04f, Screen.width * 0.24f, Screen.height * 0.07f), time);

        if (label)
        {
            GUI.Label(new Rect(Screen.width * 0.35f, Screen.height * 0.3f, Screen.width * 0.6f, Screen.height * 0.1f), "Hunt 10 Dinosaurs in 80 sec", guiSkin.customStyles[0]);
            Invoke("hideLabel", 3f);
        }
        if (next == true)
        {
            // OnGUI keeps entering this branch while next holds, so LevelClear limits the
            // interstitial to one showing for this instance.
            if (LevelClear)
            {
                x.showInterstitial();
                LevelClear = false;
            }
            // Resetting the clock to 1 on each pass keeps it above zero in normal frames, so the
            // fail panel below does not open over this one.
            myTimer = 1;
            PlayerPrefs.SetInt(" Level5Completed", 1);
            MissionComplete_bool = true;
            player.SetActive(false);
            GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0, Screen.width, Screen.height), missioncomplete);

            if (GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.57f, Screen.width * 0.2f, Screen.height * 0.13f), string.Empty, guiSkin.customStyles[11]))
            {
                Status5.died = 0;
                // Each click queues another load two seconds out.
                Invoke("load", 2f);
            }
            if (GUI.Button(new Rect(Screen.width * 0.55f, Screen.height * 0.57f, Screen.width * 0.2f, Screen.height * 0.13f), string.Empty, guiSkin.customStyles[9]))
            {
                Application.LoadLevel(0);
            }
        }

        // The fail panel needs the clock at or below zero and Status5.died not equal to 10.
        if (myTimer <= 0 && Status5.died != 10)
        {
            if (Death_Ad)
            {
                x.showInterstitial();
                Death_Ad = false;
            }
            myTimer = 0;
            PlayerPrefs.SetInt("GameOver", 0);
            GameOver_bool = true;
            Score.haha = false;

            player.SetActive(false);
            GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0, Screen.width, Screen.height), levelfail);
            if (GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.57f, Screen.width * 0.2f, Screen.height * 0.13f), string.Empty, guiSkin.customStyles[10]))
            {
                levelRestart = true;
                Application.LoadLevel(Application.loadedLevel);
            }
            if (GUI.Button(new Rect(Screen.width * 0.55f, Screen.height * 0.57f, Screen.width * 0.2f, Screen.height * 0.13f), string.Empty, guiSkin.customStyles[9]))
            {
                Application.LoadLevel(0);
            }
        }
        // isInMyTimer turns true on the first Update, so the clock text waits until the digits
        // have been computed once; drawn last, it sits above either panel.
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
        // Stores 6 under LevelSel6, starts the device busy indicator, then loads the scene that
        // follows this one in build order.
        PlayerPrefs.SetInt("LevelSel6", 6);
        Load();
        Application.LoadLevel(Application.loadedLevel + 1);
    }

    void hideLabel()
    {
        // Runs about three seconds after the first GUI pass and ends the goal text.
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
