/*
 * Runs a 55-second level whose win comes from the static enemyLength reaching 6 and whose loss
 * comes from the clock reaching zero while Status5.died is not 6. Update ticks the clock, queues
 * showComplete once the target is met and saves screenshots while Z is held. OnGUI shows a
 * two-step ending: the mission-complete panel, whose first button raises level_second to open an
 * objective panel, and that panel's button then loads the next scene. The end panels switch on a
 * separate camera object and switch off the player. It also shows a "4 Seconds Added" notice while
 * min is set.
 */
using System.Timers;
using UnityEngine;

public class TimerClass3 : MonoBehaviour
{
    public static bool levelRestart;
    public static bool LevelClear = true;
    public static bool Death_Ad = true;
    public GameObject player;
    public static int enemyLength;
    public static float myTimer;
    public Texture timerframe;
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
    public bool next;
    public static bool min;
    public static bool MissionComplete_bool;
    public static bool GameOver_bool;
    public int i;

    private void Start()
    {
        levelRestart = false;
        // enemyLength is static, so it is reset here for each load of the scene, together with the
        // clock and outcome flags.
        enemyLength = 0;
        next = false;
        player.SetActive(true);
        // The extra camera object stays off during play and is turned on by both end panels.
        cam.SetActive(false);
        minutes = 0;
        seconds = 0;
        fraction = 0;
        myTimer = 55f;
        MissionComplete_bool = false;
        GameOver_bool = false;
    }

    private void Update()
    {
        // Update runs every frame, so while enemyLength stays at 6 a new showComplete is queued
        // each frame.
        if (enemyLength == 6)
        {
            Invoke("showComplete", 2f);
        }
        if (!Score.isPausee)
        {
            myTimer -= Time.deltaTime;


        }
        isInMyTimer = true;
        // At 54.2 the fields are 0, 54 and (int)5420 % 100 = 20, drawn as 00:54:20.
        minutes = (int)myTimer / 60;
        seconds = (int)myTimer % 60;
        fraction = (int)(myTimer * 100f) % 100;
        if (Input.GetKey(KeyCode.Z))
        {
            // GetKey is true on every frame Z is held, so holding it writes ScreenShot0.png,
            // ScreenShot1.png and so on, one per frame, each at twice the screen size.
            Application.CaptureScreenshot("ScreenShot" + i + ".png", 2);
            i++;
        }
    }

    private void dead()
    {
    }

    private void delay()
    {
        achieved = true;
    }

    private void timestart()
    {
        indication = false;
        startnow = true;
    }

    private void OnGUI()
    {
        // While min is true every GUI event queues hideTimeAdded, and the first of those clears
        // the notice three seconds later.
        if (min)
        {
            GUI.Label(new Rect(Screen.width * 0.3f, Screen.height * 0.25f, Screen.width * 20f, Screen.height * 20f), "4 Seconds Added", this.guiSkin.customStyles[15]);
            Invoke("hideTimeAdded", 3f);
        }
        GUI.DrawTexture(new Rect(Screen.width * 0.1f, Screen.height * 0.04f, Screen.width * 0.3f, Screen.height * 0.06f), time);

        if (next)
        {
            PlayerPrefs.SetInt("Level4Completed", 1);
            MissionComplete_bool = true;
            // Fixing the clock at 1 on every event keeps the fail branch closed while this panel
            // is shown.
            myTimer = 1f;
            cam.SetActive(true);
            player.SetActive(false);


            GUI.DrawTexture(new Rect(Screen.width * 0.31f, Screen.height * 0.05f, Screen.width * 0.42f, Screen.height * 0.9f), missioncomplete);
            GUI.DrawTexture(new Rect(Screen.width * 0.34f, Screen.height * 0.37f, Screen.width * 0.3f, Screen.height * 0.13f), missioncomplete1);

            if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.6f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, this.guiSkin.customStyles[11]))
            {
                // The objective panel opens in the same event, and its block clears next, so from
                // the next event only the objective panel is drawn.
                level_second = true;
            }
            if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.73f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, this.guiSkin.customStyles[9]))
            {
                Application.LoadLevel(0);
            }
        }
        // The fail panel depends on the clock and Status5.died, while the win is driven by
        // enemyLength in Update.
        if (myTimer <= 0f && Status5.died != 6)
        {
            
            myTimer = 0f;
            GameOver_bool = true;
            Score.haha = false;
            // Rewritten with 0 on every GUI event while the fail panel is up.
            PlayerPrefs.SetInt("GameOver", 0);
            cam.SetActive(true);
            player.SetActive(false);
            GUI.DrawTexture(new Rect(Screen.width * 0.31f, Screen.height * 0.05f, Screen.width * 0.42f, Screen.height * 0.9f), levelfail);
            GUI.DrawTexture(new Rect(Screen.width * 0.34f, Screen.height * 0.37f, Screen.width * 0.3f, Screen.height * 0.1f), levelfail1);
            if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.6f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, this.guiSkin.customStyles[10]))
            {
                // Start clears this flag again once the reloaded scene's instance starts.
                TimerClass3.levelRestart = true;
                Application.LoadLevel(Application.loadedLevel);
            }
            if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.73f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, this.guiSkin.customStyles[9]))
            {
                Application.LoadLevel(0);
            }
        }
        if (level_second)
        {
            next = false;
            // The clock is held at one second so the fail panel cannot open under the objective
            // panel.
            myTimer = 1f;
            GUI.DrawTexture(new Rect(Screen.width * 0.31f, Screen.height * 0.05f, Screen.width * 0.42f, Screen.height * 0.9f), this.objective_level2);
            GUI.DrawTexture(new Rect(Screen.width * 0.33f, Screen.height * 0.4f, Screen.width * 0.3f, Screen.height * 0.04f), this.objective2);
            if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.6f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, this.guiSkin.customStyles[1]))
            {
                // The static kill count is zeroed before the scene change so it does not carry
                // into the next level.
                Status5.died = 0;
                // load fires two seconds after the click, and repeated clicks queue more calls.
                Invoke("load", 2f);
            }
            if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.73f, Screen.width * 0.26f, Screen.height * 0.11f), string.Empty, this.guiSkin.customStyles[9]))
            {
                Application.LoadLevel(0);
            }
        }
        if (isInMyTimer)
        {
            this.textTime = string.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);
            GUI.Label(new Rect(Screen.width * 0.25f, Screen.height * 0.045f, Screen.width * 3f, Screen.height * 3f), this.textTime, this.guiSkin.customStyles[15]);
        }
    }

    private void hideTimeAdded()
    {
        min = false;
    }

    /// <summary>
    /// Stores the level selection, shows the activity indicator through Load and loads the next
    /// build index.
    /// </summary>
    private void load()
    {
        PlayerPrefs.SetInt("LevelSel5", 5);
        this.Load();
        Application.LoadLevel(Application.loadedLevel + 1);
    }

    private void showComplete()
    {
        // Calls still queued once the objective panel is open leave the first panel closed.
        next = !level_second;
    }

    private void Load()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
    }
}
