/*
 * Runs a 60-second level that is won when the static enemyLength reaches 8 and lost when the clock
 * hits zero while Status5.died is not 8. Update decrements the static clock unless paused, queues
 * showComplete once the target is met and saves screenshots while Z is held. OnGUI draws the
 * clock, a three-second hint, an optional "4 Seconds Added" notice and full-screen win or fail
 * panels. Each outcome calls x at most once while the static ad flags stay cleared, and the panel
 * buttons load the next level, restart this one or return to scene 0.
 */
using System.Timers;
using UnityEngine;
public class TimerClass4 : MonoBehaviour
{
    public static bool levelRestart;
    /// <summary>
    /// Both ad flags are static and Start never resets them, so once cleared they stay false across
    /// restarts as long as the static fields keep their values.
    /// </summary>
    public static bool LevelClear = true;
    public static bool Death_Ad = true;
    public AdmobMIRETRA_Interstitial x;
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
    public Texture levelfail;
    public bool next;
    public static bool min;
    public int i;
    public static bool MissionComplete_bool;
    public static bool GameOver_bool;
    public bool label;

    private void Start()
    {
        label = true;
        levelRestart = false;
        // Reset here because the static counter would otherwise keep the previous run's kills
        // after a reload.
        enemyLength = 0;
        next = false;
        player.SetActive(true);
        minutes = 0;
        seconds = 0;
        fraction = 0;
        // The static clock is restarted at 60 seconds for each load of the scene.
        myTimer = 60f;
        MissionComplete_bool = false;
        GameOver_bool = false;
    }

    private void Update()
    {

        // While the count stays at 8, a new showComplete is queued on every frame; showComplete
        // only sets next.
        if (enemyLength == 8)
        {
            Invoke("showComplete", 2f);
        }
        if (!Score.isPausee)
        {
            myTimer -= Time.deltaTime;


        }
        isInMyTimer = true;
        // At 59.5 this gives minutes 0, seconds 59 and fraction (int)5950 % 100 = 50, drawn as
        // 00:59:50.
        minutes = (int)myTimer / 60;
        seconds = (int)myTimer % 60;
        fraction = (int)(myTimer * 100f) % 100;
        if (Input.GetKey(KeyCode.Z))
        {
            // Holding Z writes one file per frame, numbered from ScreenShot0.png, each captured at
            // twice the screen resolution.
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
        if (min)
        {
            GUI.Label(new Rect(Screen.width * 0.4f, Screen.height * 0.3f, Screen.width * 20f, Screen.height * 20f), "4 Seconds Added", this.guiSkin.customStyles[15]);
            // Each GUI event while min is true queues another hideTimeAdded; the first clears the
            // notice after three seconds.
            Invoke("hideTimeAdded", 3f);
        }
        GUI.DrawTexture(new Rect(Screen.width * 0.11f, Screen.height * 0.04f, Screen.width * 0.24f, Screen.height * 0.07f), time);
        if (label)
        {
            GUI.Label(new Rect(Screen.width * 0.35f, Screen.height * 0.3f, Screen.width * 0.6f, Screen.height * 0.1f), "Hunt 8 Dinosaurs in 60 sec", this.guiSkin.customStyles[0]);
            // Repeated on every GUI event while label holds; the earliest queued hideLabel hides
            // the hint three seconds after the first draw.
            Invoke("hideLabel", 3f);
        }
        if (next)
        {
            if (LevelClear)
            {
                x.showInterstitial();
                LevelClear = false;
            }
            MissionComplete_bool = true;
            // Pinning the clock at 1 keeps it above zero, so the fail panel stays closed while the
            // win panel is shown.
            myTimer = 1f;
            player.SetActive(false);

            GUI.DrawTexture(new Rect(Screen.width * 0f, Screen.height * 0f, Screen.width, Screen.height), missioncomplete);
            if (GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.57f, Screen.width * 0.2f, Screen.height * 0.13f), string.Empty, this.guiSkin.customStyles[11]))
            {
                // Status5.died is static and would otherwise carry the old count into the next
                // scene.
                Status5.died = 0;
                Invoke("load", 2f);
            }
            if (GUI.Button(new Rect(Screen.width * 0.55f, Screen.height * 0.57f, Screen.width * 0.2f, Screen.height * 0.13f), string.Empty, this.guiSkin.customStyles[9]))
            {
                Application.LoadLevel(0);
            }
        }
        if (myTimer <= 0f && Status5.died != 8)
        {
            if (Death_Ad)
            {
                x.showInterstitial();
                Death_Ad = false;
            }
            // Update subtracts again every frame, so the clock is clamped back to zero on each GUI
            // event.
            myTimer = 0f;
            GameOver_bool = true;
            Score.haha = false;
            PlayerPrefs.SetInt("GameOver", 0);
            player.SetActive(false);
            GUI.DrawTexture(new Rect(Screen.width * 0f, Screen.height * 0f, Screen.width, Screen.height), levelfail);
            if (GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.57f, Screen.width * 0.2f, Screen.height * 0.13f), string.Empty, this.guiSkin.customStyles[10]))
            {
                // The flag is raised before the reload, and Start on the new instance clears it.
                TimerClass4.levelRestart = true;
                Application.LoadLevel(Application.loadedLevel);
            }
            if (GUI.Button(new Rect(Screen.width * 0.55f, Screen.height * 0.57f, Screen.width * 0.2f, Screen.height * 0.13f), string.Empty, this.guiSkin.customStyles[9]))
            {
                Application.LoadLevel(0);
            }
        }
        // isInMyTimer is raised by Update, so the clock text appears only after the first frame's
        // update.
        if (isInMyTimer)
        {
            this.textTime = string.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);
            GUI.Label(new Rect(Screen.width * 0.2f, Screen.height * 0.045f, Screen.width * 3f, Screen.height * 3f), this.textTime, this.guiSkin.customStyles[15]);
        }
    }

    private void hideTimeAdded()
    {
        min = false;
    }

    /// <summary>
    /// Invoked two seconds after the continue click: it records the level selection, starts the
    /// activity indicator through Load and loads the next scene in build order.
    /// </summary>
    private void load()
    {
        PlayerPrefs.SetInt("LevelSel5", 5);
        this.Load();
        Application.LoadLevel(Application.loadedLevel + 1);
    }

    private void hideLabel()
    {
        label = false;
    }

    private void showComplete()
    {
        next = true;
    }

    private void Load()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
    }
}
