/*
 * Drives a 100-second round that ends in success once the static enemyLength reaches 12, or in
 * failure when the clock runs out first. Start puts the statics and the display digits back to
 * their starting values, Update lowers the clock by frame time unless Score.isPausee is set, and
 * OnGUI turns that state into the clock text, the goal banner and the end panels. The end panels
 * are redrawn on every GUI pass, so their side effects repeat, and flags are used where an action
 * must happen once. Delayed steps go through Invoke with method names as strings.
 */
using UnityEngine;

public class TimerClass6 : MonoBehaviour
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

        // These statics outlive a scene reload, so resetting them here is what lets a restart
        // begin clean.
        levelRestart = false;
        enemyLength = 0;
        next = false;
        player.SetActive(true);
        minutes = 0;
        seconds = 0;
        fraction = 0;
        // At 100 seconds the clock first reads 01:40:00.
        myTimer = 100;
        MissionComplete_bool = false;
        GameOver_bool = false;
    }

    void Update()
    {
        // The check repeats every frame while the count is 12. Only the first queued showComplete
        // matters, because later ones set next to true again.
        if (enemyLength == 12)
        {
            Invoke("showComplete", 2f);
        }

        if (!Score.isPausee)
        {
            myTimer -= Time.deltaTime;
        }
        isInMyTimer = true;
        // For 99.5 this yields minutes 1, seconds 39 and fraction 50, so the label shows 01:39:50.
        minutes = (int)myTimer / 60;
        seconds = (int)myTimer % 60;
        fraction = (int)(myTimer * 100) % 100;

        if (Input.GetKey(KeyCode.Z))
        {
            // Held Z captures every frame, each at double resolution under the next index.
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
        if(min)
        {
            GUI.Label(new Rect(Screen.width * 0.3f, Screen.height * 0.25f, Screen.width * 20, Screen.height * 20), "4 Seconds Added", guiSkin.customStyles[15]);
            // This is queued on every GUI pass while min is true. The first call to run
            // hideTimeAdded clears it.
            Invoke("hideTimeAdded",3f);
        }


        GUI.DrawTexture(new Rect(Screen.width * 0.11f, Screen.height * 0.04f, Screen.width * 0.24f, Screen.height * 0.07f), time);

        if (label)
        {
            GUI.Label(new Rect(Screen.width * 0.35f, Screen.height * 0.3f, Screen.width * 0.6f, Screen.height * 0.1f), "Hunt 12 Deers in 100 sec", guiSkin.customStyles[0]);
            // Queued on each pass while label holds; the first hideLabel to run, about three
            // seconds in, hides the banner.
            Invoke("hideLabel", 3f);
        }

        if (next == true)
        {
            // LevelClear stops the interstitial from being requested again on later passes of this
            // branch.
            if (LevelClear)
            {
                x.showInterstitial();
                LevelClear = false;
            }
            PlayerPrefs.SetInt("Level6Completed", 1);
            MissionComplete_bool = true;
            // Holding the clock at 1 keeps the myTimer <= 0 test below from opening the fail panel
            // while this panel is up, as long as a frame lasts under a second.
            myTimer = 1;
            player.SetActive(false);
            GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0, Screen.width, Screen.height), missioncomplete);

            if (GUI.Button(new Rect(Screen.width * 0.38f, Screen.height * 0.43f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles[11]))
            {
                Status5.died = 0;
                // load runs two seconds later, and every extra click queues one more.
                Invoke("load", 2f);
            }
            if (GUI.Button(new Rect(Screen.width * 0.38f, Screen.height * 0.75f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, guiSkin.customStyles[9]))
            {
                Application.LoadLevel(0);
            }
        }

        // Status5.died equal to 12 keeps the fail panel closed even at zero time.
        if (myTimer <= 0 && Status5.died != 12)
        {
            if (Death_Ad)
            {
                x.showInterstitial();
                Death_Ad = false;
            }
            // Clamped so the digits keep showing zero after the time is up.
            myTimer = 0;
            PlayerPrefs.SetInt("GameOver", 0);
            GameOver_bool = true;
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
        if (isInMyTimer)
        {
            // Two digits per part, so a fraction of 5 shows as 05.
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
        // Writes 7 under LevelSel7, starts the busy indicator, then loads the next scene by build
        // index.
        PlayerPrefs.SetInt("LevelSel7", 7);
        Load();
        Application.LoadLevel(Application.loadedLevel + 1);
    }

    void hideLabel()
    {
        label = false;
    }

    void showComplete()
    {
        // Reached through the Invoke queued in Update, two seconds after the count first hits 12.
        next = true;
    }
    void Load()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
    }
}
