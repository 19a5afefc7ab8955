/*
 * Runs a 35-second countdown for one level and draws the clock, the opening hint and both end
 * panels through Unity's immediate-mode GUI. Update only ticks the static myTimer and splits it
 * into clock fields. OnGUI reads Status5.died and myTimer on every GUI event to choose between the
 * win panel, the fail panel or neither. A win schedules showComplete, which raises next two
 * seconds later. A loss opens as soon as the clock reaches zero without three kills, and the panel
 * buttons reload this scene, go to the next build index through load, or return to scene 0.
 */
using System.Timers;
using UnityEngine;

public class TimerClass10 : MonoBehaviour
{
    public AdmobMIRETRA_Interstitial x;
    public static bool levelRestart = false;
    public GameObject player;
    public static float myTimer;
    public bool Death_Ad = true;
    public bool LevelClearAdd = true;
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
        // Both strings must match the scene's object name and component type name, or x ends up
        // without the component.
        x = (AdmobMIRETRA_Interstitial)GameObject.Find("AdmobMIRETRAInterstitialObject").GetComponent("AdmobMIRETRA_Interstitial");
        next = false;
        player.SetActive(true);
        minutes = 0;
        seconds = 0;
        fraction = 0;
        // myTimer is static and so outlives scene loads; resetting it here, along with the two
        // outcome flags, gives each load of the scene a fresh run.
        myTimer = 35f;
        MissionComplete_bool = false;
        GameOver_bool = false;
    }

    private void Update()
    {
        if (!Score.isPausee)
        {
            // Paused frames skip the subtraction, so the clock holds while Score.isPausee is set.
            myTimer -= Time.deltaTime;
        }
        isInMyTimer = true;
        // The cast applies to myTimer before dividing. At 35.47, minutes is 0, seconds is 35 and
        // fraction is (int)3547 % 100 = 47, which OnGUI shows as 00:35:47.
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
            GUI.Label(new Rect(Screen.width * 0.33f, Screen.height * 0.3f, Screen.width * 0.6f, Screen.height * 0.1f), "Hunt 3 Dinosaurs in 40 sec", this.guiSkin.customStyles[0]);
            // OnGUI runs several times per frame, so each event while label is true queues another
            // hideLabel; the first of them clears the hint three seconds after the first draw.
            Invoke("hideLabel", 3f);
        }
        if (Status5.died == 3 && myTimer > 0f)
        {
            // This repeats on every GUI event while both conditions hold, but showComplete only
            // sets next, so the extra queued calls just set it again.
            Invoke("showComplete", 2f);
        }
        if (next)
        {
            // The flag starts true and is cleared after the first call, so x is called once per
            // scene instance even though this block runs on every event.
            if (LevelClearAdd)
            {
                x.showInterstitial();
                LevelClearAdd = false;
            }
            PlayerPrefs.SetInt("Level1Completed", 1);
            MissionComplete_bool = true;
            // Pinning the clock at 1 on every event keeps it above zero, so the fail branch cannot
            // open as well; between events Update's subtraction shows about 00:00:98.
            myTimer = 1f;
            player.SetActive(false);
            GUI.DrawTexture(new Rect(Screen.width * 0f, Screen.height * 0f, Screen.width, Screen.height), missioncomplete);
            if (GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.57f, Screen.width * 0.2f, Screen.height * 0.13f), string.Empty, this.guiSkin.customStyles[11]))
            {
                // Status5.died is static and would still read 3 in the next scene without this
                // reset.
                Status5.died = 0;
                Invoke("load", 2f);
            }
            if (GUI.Button(new Rect(Screen.width * 0.55f, Screen.height * 0.57f, Screen.width * 0.2f, Screen.height * 0.13f), string.Empty, this.guiSkin.customStyles[9]))
            {
                Application.LoadLevel(0);
            }
        }
        // The kill check stops the clock from ending the level while a pending showComplete has
        // not yet raised next.
        if (myTimer <= 0f && Status5.died != 3)
        {
            if (Death_Ad)
            {
                x.showInterstitial();
                Death_Ad = false;
            }
            Score.haha = false;
            GameOver_bool = true;
            // Update subtracts again each frame, so the clock is clamped back to zero on every
            // event.
            myTimer = 0f;
            player.SetActive(false);
            GUI.DrawTexture(new Rect(Screen.width * 0f, Screen.height * 0f, Screen.width, Screen.height), levelfail);
            if (GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.57f, Screen.width * 0.2f, Screen.height * 0.13f), string.Empty, this.guiSkin.customStyles[10]))
            {
                // The flag is raised just before the reload, and Start clears it again on the new
                // instance.
                TimerClass10.levelRestart = true;
                Application.LoadLevel(Application.loadedLevel);
            } 
                if (GUI.Button(new Rect(Screen.width * 0.55f, Screen.height * 0.57f, Screen.width * 0.2f, Screen.height * 0.13f), string.Empty, this.guiSkin.customStyles[9]))
                {
                    Application.LoadLevel(0);
                }
            
        }
        // isInMyTimer stays false until the first Update, so the clock is drawn only after its
        // fields come from myTimer.
        if (isInMyTimer)
        {
            this.textTime = string.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);
            GUI.Label(new Rect(Screen.width * 0.2f, Screen.height * 0.045f, Screen.width * 3f, Screen.height * 3f), this.textTime, this.guiSkin.customStyles[15]);
        }
    }

    /// <summary>
    /// Runs two seconds after the continue click. It records the level selection, starts the device
    /// activity indicator through Load, then loads the scene at the next build index.
    /// </summary>
    private void load()
    {
        PlayerPrefs.SetInt("LevelSel2", 2);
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
