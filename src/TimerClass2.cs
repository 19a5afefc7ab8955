/*
 * Drives a 50-second level that needs six kills, sharing the clock, HUD and end-screen flow of the
 * other timer classes. Update ticks the static myTimer unless the game is paused and derives the
 * minute, second and hundredth fields. OnGUI re-evaluates the win and fail conditions on every GUI
 * event. A win marks "Level3Completed" in PlayerPrefs and can move on to the next build index; a
 * loss offers a restart of the same scene.
 */
using System.Timers;
using UnityEngine;
public class TimerClass2 : MonoBehaviour
{
    /// <summary>
    /// Start does not assign x, so it must already hold a component when either outcome branch
    /// first runs.
    /// </summary>
    public AdmobMIRETRA_Interstitial x;
    public static bool levelRestart = false;
    public GameObject player;
    public static float myTimer;
    public bool LevelClear = true;
    public bool Death_Ad = true;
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
    public bool label;
    public static bool MissionComplete_bool;
    public static bool GameOver_bool;

    private void Start()
    {
        label = true;
        levelRestart = false;
        next = false;
        player.SetActive(true);
        minutes = 0;
        seconds = 0;
        fraction = 0;
        // The static clock is reset here because its value survives scene reloads, along with the
        // outcome flags below.
        myTimer = 50f;
        MissionComplete_bool = false;
        GameOver_bool = false;
    }

    private void Update()
    {
        if (!Score.isPausee)
        {
            // Nothing is subtracted while Score.isPausee is set, so pausing freezes the countdown.
            myTimer -= Time.deltaTime;


        }
        isInMyTimer = true;
        // At 49.73 this yields minutes 0, seconds 49 and fraction (int)4973 % 100 = 73, shown as
        // 00:49:73.
        minutes = (int)myTimer / 60;
        seconds = (int)myTimer % 60;
        fraction = (int)(myTimer * 100f) % 100;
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
        GUI.DrawTexture(new Rect(Screen.width * 0.11f, Screen.height * 0.04f, Screen.width * 0.24f, Screen.height * 0.07f), time);
        if (label)
        {
            GUI.Label(new Rect(Screen.width * 0.35f, Screen.height * 0.3f, Screen.width * 0.6f, Screen.height * 0.1f), "Hunt 6 Dinosaurs in 50 sec", this.guiSkin.customStyles[0]);
            // Every GUI event with label still true queues another hideLabel; the earliest one
            // clears the hint three seconds after the first draw.
            Invoke("hideLabel", 3f);
        }
        // A win needs six kills with time left, and showComplete raises next 2 seconds later.
        // Meanwhile the lose branch stays off because it requires died != 6.
        if (Status5.died == 6 && myTimer > 0f)
        {
            Invoke("showComplete", 2f);
        }
        if (next)
        {
            // The flag starts true and is cleared after the first call, so x is called once per
            // instance while the panel keeps redrawing.
            if (LevelClear)
            {
                x.showInterstitial();
                LevelClear = false;
            }
            PlayerPrefs.SetInt("Level3Completed", 1);
            MissionComplete_bool = true;
            // Holding the clock at 1 keeps myTimer above zero, so the fail panel stays closed
            // under the win panel.
            myTimer = 1f;
            player.SetActive(false);
            GUI.DrawTexture(new Rect(Screen.width * 0f, Screen.height * 0f, Screen.width, Screen.height), missioncomplete);
            if (GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.57f, Screen.width * 0.2f, Screen.height * 0.13f), string.Empty, this.guiSkin.customStyles[11]))
            {
                // The static kill count must return to zero, or the next scene would start with
                // the win condition already met.
                Status5.died = 0;
                // load runs two seconds after the click, and each further click queues another
                // call.
                Invoke("load", 2f);
            }
            if (GUI.Button(new Rect(Screen.width * 0.55f, Screen.height * 0.57f, Screen.width * 0.2f, Screen.height * 0.13f), string.Empty, this.guiSkin.customStyles[9]))
            {
                Application.LoadLevel(0);
            }
        }
        if (myTimer <= 0f && Status5.died != 6)
        {
            if (Death_Ad)
            {
                x.showInterstitial();
                Death_Ad = false;
            }
            Score.haha = false;
            GameOver_bool = true;
            // Reset after Update's subtraction on each event, so the clock stays at zero.
            myTimer = 0f;
            player.SetActive(false);
            GUI.DrawTexture(new Rect(Screen.width * 0f, Screen.height * 0f, Screen.width, Screen.height), levelfail);
            if (GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.57f, Screen.width * 0.2f, Screen.height * 0.13f), string.Empty, this.guiSkin.customStyles[10]))
            {
                // Start sets this back to false when the reloaded scene's instance starts.
                TimerClass2.levelRestart = true;
                Application.LoadLevel(Application.loadedLevel);
            }
            if (GUI.Button(new Rect(Screen.width * 0.55f, Screen.height * 0.57f, Screen.width * 0.2f, Screen.height * 0.13f), string.Empty, this.guiSkin.customStyles[9]))
            {
                Application.LoadLevel(0);
            }
        }
        // The flag is raised by Update, so no clock text is drawn before the first frame's update.
        if (isInMyTimer)
        {
            this.textTime = string.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);
            GUI.Label(new Rect(Screen.width * 0.2f, Screen.height * 0.045f, Screen.width * 3f, Screen.height * 3f), this.textTime, this.guiSkin.customStyles[15]);
        }
    }

    /// <summary>
    /// The delayed target of the continue button: it stores the level selection, starts the
    /// activity indicator through Load, then loads the next scene in build order.
    /// </summary>
    private void load()
    {
        PlayerPrefs.SetInt("LevelSel4", 4);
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
