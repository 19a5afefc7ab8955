/*
 * Tests drive a running game through Game.Start, command strings passed to Game.Do, and clicks or
 * key presses. They then check the HUD labels, saved PlayerPrefs, logged event counts and the
 * loaded level. Together they cover the score, best and kills display, when a restart keeps the
 * score, and the pause menu's ad, resume, restart and menu paths.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScoreTests
{
    /// <summary>
    /// Takes the first three labels in display order, which the asserts read as score, best and
    /// kills, each with a leading space.
    /// </summary>
    static string[] Hud() => Engine.Shown.Where(d => d.Kind == "label").Take(3).Select(d => d.Text).ToArray();

    [Fact]
    public void Hud_shows_score_best_and_kills_and_saves_the_score_and_the_best()
    {
        Game.Start(1);
        Assert.True(Game.Shows("scoree") && Game.Shows("best") && Game.Shows("kill"));
        Game.Do("set Score.score 120");
        Game.Do("set Score.kills 3");
        Game.Do("wait 0.04");
        Assert.Equal(new[] { " 120", " 120", " 3" }, Hud());
        Game.Do("set Score.score 50");
        Game.Do("wait 0.02");
        // Dropping the score to 50 saves 50 but leaves the best at 120.
        Assert.Equal((50, 120), (PlayerPrefs.GetInt("Sscore"), PlayerPrefs.GetInt("bestscore")));
        Game.Start(2, keepPrefs: true);
        Assert.Equal(new[] { " 50", " 120", " 0" }, Hud());
    }

    [Theory]
    [InlineData(1, "fail", 50)]
    [InlineData(1, "pause", 0)]
    [InlineData(2, "pause", 50)]
    public void A_restart_keeps_the_score_only_from_level_ones_fail_screen_or_after_scene_one(int scene, string how, int expected)
    {
        Game.Start(scene);
        Game.Do("set Score.score 50");
        if (how == "fail")
        {
            // Waiting past 30 seconds reaches the fail screen, where control 10 restarts.
            Game.Do("wait 30.1");
            Game.Click(10);
        }
        else
        {
            Game.Do("key Escape");
            Game.Do("key R");
            Game.Do("wait 2");
        }
        Game.Do("wait 0.02");
        // Two loads are the initial start plus the restart.
        Assert.Equal(2, Game.Count("loaded scene " + scene));
        Assert.Equal(" " + expected, Hud()[0]);
    }

    /// <summary>
    /// Sends either the named key or a click on the numbered control, so one theory runs both input
    /// styles.
    /// </summary>
    void Press(bool keys, int style, string key)
    {
        if (keys)
        {
            Game.Do("key " + key);
        }
        else
        {
            Game.Click(style);
        }
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void Pause_shows_one_ad_and_resumes_restarts_with_the_flag_or_goes_to_the_menu(bool keys)
    {
        Game.Start(3);
        Press(keys, 31, "Escape");
        Game.Do("wait 1");
        Assert.True(Game.Shows("pas"));
        Assert.Equal(1, Game.Count("interstitial shown: AdmobVNTIS"));
        Press(keys, 30, "E");
        Assert.False(Game.Shows("pas"));
        Press(keys, 31, "Escape");
        Assert.Equal(2, Game.Count("interstitial shown: AdmobVNTIS"));
        var pressed = Engine.Now;
        Press(keys, 10, "R");
        // Steps frames until the restart load, then checks it came about 2 seconds after the
        // press.
        while (Game.Count("loaded scene 3") < 2)
        {
            Engine.Frame();
        }
        Assert.Equal(2, Engine.Now - pressed, 1);
        Assert.True(TimerClass2.levelRestart);
        Game.Do("wait 0.02");
        Press(keys, 31, "Escape");
        Press(keys, 9, "M");
        Assert.Equal(0, Application.loadedLevel);
    }
}
