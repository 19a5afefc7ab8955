/*
 * Plays each level scene through Game as a user would, checking the kill goal, the countdown and
 * its pause, the win and fail screens, interstitials, saved unlocks and the scene loads that
 * follow. Each test begins with Game.Start, which deletes the saved prefs and restores the
 * scripts' statics, so no test sees another's state. Kills and timer flags are forced with set
 * commands on static fields. Time passes with wait, which runs S / 0.02 frames, rounded, so wait 2
 * is 100 frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
    [Fact]
    public void Level_one_two_kills_complete_the_mission_and_go_unlocks_and_loads_level_two()
    {
        Game.Start(1);
        // The assertion expects the 30 s countdown to be one 0.02 s step down after the single
        // frame Game.Start runs.
        Assert.Equal("00:29:98", Game.Readout());
        Game.Do("set Status5.died 2");
        // set only writes the static; this one frame lets the scripts react to it.
        Game.Do("wait 0.02");
        Assert.True(Game.Shows("missioncomplete"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level1Completed"));
        // Clicks the centre of the first button drawn in custom style 11, so the click counts in
        // the second of that frame's three OnGUI passes.
        Game.Click(11);
        Assert.True(Game.Shows("objective_level2"));
        Game.Click(8);
        // Go resets the kill count at the click, but the load itself comes only within the later
        // two-second wait.
        Assert.Equal((2, 0), (PlayerPrefs.GetInt("LevelSel2"), Status5.died));
        Game.Do("wait 2");
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void Level_one_time_out_saves_game_over_and_its_menu_button_leaves()
    {
        Game.Start(1);
        // 30.1 / 0.02 rounds to 1505 frames, just past the 30 s countdown.
        Game.Do("wait 30.1");
        // The -1 default tells a saved 0 apart from a missing key.
        Assert.Equal(0, PlayerPrefs.GetInt("GameOver", -1));
        Game.Click(9);
        Assert.Equal(0, Application.loadedLevel);
    }

    // Scene, countdown, and the fail screen's interstitials on the first and on the second time out.
    [Theory]
    [InlineData(1, 30, 0, 0)]
    [InlineData(2, 40, 1, 2)]
    [InlineData(3, 50, 1, 2)]
    [InlineData(4, 55, 0, 0)]
    [InlineData(5, 60, 1, 1)]
    [InlineData(6, 80, 1, 2)]
    [InlineData(7, 100, 1, 2)]
    [InlineData(8, 120, 1, 1)]
    [InlineData(9, 130, 1, 2)]
    [InlineData(11, 35, 1, 2)]
    public void The_countdown_stops_while_paused_and_its_time_out_shows_the_fail_screen(int scene, int seconds, int ads, int adsAfterRestart)
    {
        Game.Start(scene);
        // key holds Escape for one frame, so GetKeyDown is true in that frame only; the readout is
        // then taken while paused.
        Game.Do("key Escape");
        var readout = Game.Readout();
        Game.Do("wait 5");
        Assert.Equal(readout, Game.Readout());
        Game.Do("key E");
        var before = Game.Count("interstitial");
        // Counting from key E, the fail screen must be absent 0.2 s before the countdown ends and
        // present 0.1 s after it; for scene 1 this wait is 29.8 s, or 1490 frames.
        Game.Do($"wait {seconds - 0.2}");
        Assert.False(Game.Shows("levelfail"));
        Game.Do("wait 0.3");
        Assert.True(Game.Shows("levelfail"));
        Assert.Empty(Game.Buttons(31));
        // Interstitials are counted only after one more second has run.
        Game.Do("wait 1");
        Assert.Equal(ads, Game.Count("interstitial") - before);
        Game.Click(10);
        Game.Do($"wait {seconds + 0.1}");
        // Scene N is loaded once by Start and once by the style-10 restart.
        Assert.Equal(2, Game.Count("loaded scene " + scene));
        Assert.Equal(adsAfterRestart, Game.Count("interstitial") - before);
    }

    [Theory]
    [InlineData(2, "Status5.died", 4, "Hunt 4 Dinosaurs in 40 sec", "AdmobVNTIS", "LevelSel3")]
    [InlineData(3, "Status5.died", 6, "Hunt 6 Dinosaurs in 50 sec", "AdmobMIRETRA", "LevelSel4")]
    [InlineData(5, "TimerClass4.enemyLength", 8, "Hunt 8 Dinosaurs in 60 sec", "AdmobMIRETRA", "LevelSel5")]
    [InlineData(6, "TimerClass5.enemyLength", 10, "Hunt 10 Dinosaurs in 80 sec", "AdmobVNTIS", "LevelSel6")]
    [InlineData(7, "TimerClass6.enemyLength", 12, "Hunt 12 Deers in 100 sec", "AdmobVNTIS", "LevelSel7")]
    [InlineData(8, "TimerClass7.enemyLength", 14, "Hunt 14 Deers in 120 sec", "AdmobVNTIS", "LevelSel8")]
    public void The_goal_wins_two_seconds_later_and_next_unlocks_and_loads_the_following_scene(int scene, string kills, int goal, string banner, string ad, string unlock)
    {
        Game.Start(scene);
        Assert.True(Game.Shows(banner));
        // A single kill must neither win nor clear the banner; once the goal is set, the win must
        // be absent at 1.9 s and present by 2.1 s.
        Game.Do($"set {kills} 1");
        Game.Do("wait 2.9");
        Assert.True(Game.Shows(banner));
        Assert.False(Game.Shows("missioncomplete"));
        Game.Do($"set {kills} {goal}");
        Game.Do("wait 1.9");
        Assert.False(Game.Shows(banner) || Game.Shows("missioncomplete"));
        Game.Do("wait 0.2");
        Assert.True(Game.Shows("missioncomplete"));
        Game.Do("wait 1");
        Assert.Equal(1, Game.Count("interstitial shown: " + ad));
        Game.Click(11);
        Assert.Equal(0, Status5.died);
        Game.Do("wait 2");
        // Substring(8) drops "LevelSel", so LevelSel3 must hold 3.
        Assert.Equal(int.Parse(unlock.Substring(8)), PlayerPrefs.GetInt(unlock));
        Assert.Equal(1, Game.Count("activity indicator started"));
        Assert.Equal(scene + 1, Application.loadedLevel);
    }

    [Fact]
    public void Level_four_wins_at_six_without_ads_and_its_objective_panel_unlocks_and_loads_level_five()
    {
        Game.Start(4);
        Game.Do("set TimerClass3.enemyLength 6");
        Game.Do("wait 2.1");
        Assert.True(Game.Shows("missioncomplete") && Game.Shows("missioncomplete1"));
        Game.Click(11);
        Assert.True(Game.Shows("objective_level2"));
        Game.Do("wait 1");
        // A second later no style-11 button is left, and the objective panel's style-1 button goes
        // on instead.
        Assert.Empty(Game.Buttons(11));
        Game.Click(1);
        Game.Do("wait 2");
        Assert.Equal(5, PlayerPrefs.GetInt("LevelSel5"));
        Assert.Equal(1, Game.Count("activity indicator started"));
        Assert.Equal(5, Application.loadedLevel);
        Assert.Equal(0, Game.Count("interstitial"));
    }

    [Fact]
    public void Holding_z_in_level_four_asks_for_a_screenshot_each_frame()
    {
        Game.Start(4);
        // Engine.Key is called directly, so Z stays held across the three frames of wait 0.06;
        // GetKeyDown sees it only in the first, GetKey in all three.
        Engine.Key(KeyCode.Z, true);
        Game.Do("wait 0.06");
        Engine.Key(KeyCode.Z, false);
        Game.Do("wait 0.1");
        Assert.Equal(new[] { "ScreenShot0.png", "ScreenShot1.png", "ScreenShot2.png" }, Engine.Events.Where(e => e.StartsWith("screenshot")).Select(e => e.Split(' ')[1]));
    }

    [Theory]
    [InlineData(4, "TimerClass3", "4 Seconds Added")]
    [InlineData(8, "TimerClass7", " 2 Seconds Added")]
    public void Added_time_shows_its_notice_for_three_seconds(int scene, string timer, string notice)
    {
        Game.Start(scene);
        // Convert.ChangeType parses "true" into the bool field.
        Game.Do($"set {timer}.min true");
        Game.Do("wait 2.9");
        Assert.True(Game.Shows(notice));
        Game.Do("wait 0.2");
        // Shows matches exact text, so the level-eight notice's leading space is part of the
        // expected string.
        Assert.False(Game.Shows(notice));
    }

    [Fact]
    public void Level_nine_clear_screen_offers_only_restart_and_menu()
    {
        Game.Start(9);
        Assert.True(Game.Shows("Hunt 14 Deers in 130 sec"));
        Game.Do("set TimerClass8.enemyLength 14");
        Game.Do("wait 2.1");
        Assert.True(Game.Shows("missioncomplete"));
        Assert.Empty(Game.Buttons(11));
        Game.Click(10);
        // The restart is checked through TimerClass8's static flag right after the click; the
        // one-frame wait lets the scene act on it before the goal is set again.
        Assert.True(TimerClass8.levelRestart);
        Game.Do("wait 0.02");
        Game.Do("set TimerClass8.enemyLength 14");
        Game.Do("wait 2.1");
        Game.Click(9);
        // Scene 9 is loaded twice, by Start and the restart, and the style-9 menu button then
        // leaves for scene 0.
        Assert.Equal((2, 0), (Game.Count("loaded scene 9"), Application.loadedLevel));
    }

    [Fact]
    public void Level_one_variant_wins_at_three_and_asks_for_scene_twelve_which_the_build_lacks()
    {
        Game.Start(11);
        Assert.True(Game.Shows("Hunt 3 Dinosaurs in 40 sec"));
        Game.Do("set Status5.died 3");
        Game.Do("wait 2.1");
        Assert.True(Game.Shows("missioncomplete"));
        Assert.Equal(1, Game.Count("interstitial shown: AdmobMIRETRA"));
        Game.Click(11);
        Game.Do("wait 2");
        Assert.Equal(2, PlayerPrefs.GetInt("LevelSel2"));
        Assert.Equal(1, Game.Count("activity indicator started"));
        // Scenes has no key 12, so Engine.Load reports the failure and scene 11 stays loaded.
        Assert.Equal(1, Game.Count("scene 12 couldn't be loaded"));
        Assert.Equal(11, Application.loadedLevel);
    }
}
