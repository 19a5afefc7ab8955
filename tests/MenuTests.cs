/*
 * Drives the menu in scene 0 through Game: the main screen's share and more-games buttons, the
 * settings that mute music and sound and persist in PlayerPrefs across a new start, the level
 * select with its locks, the objective panel and back, and the quit dialog. Buttons are found by
 * the custom style they are drawn with, which is named after its index in Program's skin.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Theory]
    [InlineData(RuntimePlatform.Android, 1)]
    [InlineData(RuntimePlatform.WindowsEditor, 0)]
    public void Main_screen_shares_outside_the_windows_editor_and_opens_more_games(RuntimePlatform platform, int shares)
    {
        Game.Start(0);
        // platform is set after Start's first frame, so it takes effect at the click.
        Application.platform = platform;
        Assert.True(Game.Shows("BG"));
        Assert.All(new[] { 2, 1, 3, 18 }, style => Assert.Single(Game.Buttons(style)));
        Game.Click(3);
        Assert.Equal(shares, Game.Count("open URL http://www.facebook.com/sharer.php"));
        Game.Click(18);
        Assert.Equal(1, Game.Count("open URL https://play.google.com/store/apps/developer"));
    }

    [Fact]
    public void Settings_flip_music_and_sound_at_once_and_a_new_start_keeps_them()
    {
        Game.Start(0);
        Game.Click(2);
        Assert.True(Game.Shows("BG1") && Game.Shows("settings") && Game.Shows("music_set"));
        Game.Click(4);
        // Music off mutes only the music source; volume stays 1, while sound off below drops it to
        // 0.
        Assert.Equal(("False", 1f, 1), (PlayerPrefs.GetString("MusicOn"), AudioListener.volume, Game.Count("music muted")));
        Game.Click(6);
        Assert.Equal(("False", 0f), (PlayerPrefs.GetString("SoundOn"), AudioListener.volume));
        Game.Click(7);
        // Sound on restores volume 1 but doesn't unmute the music, which stays off until style 5.
        Assert.Equal(("True", 1f, 0), (PlayerPrefs.GetString("SoundOn"), AudioListener.volume, Game.Count("music unmuted")));
        Game.Click(5);
        Assert.Equal(("True", 1), (PlayerPrefs.GetString("MusicOn"), Game.Count("music unmuted")));
        Game.Click(6);
        // The new start reads the kept prefs file, and settings again offer the style-7 sound-on
        // button.
        Game.Start(0, keepPrefs: true);
        Game.Click(2);
        Assert.Single(Game.Buttons(7));
        Game.Click(7);
        Assert.Equal(("True", 1f), (PlayerPrefs.GetString("SoundOn"), AudioListener.volume));
        Game.Click(20);
        Assert.False(Game.Shows("BG1"));
        Assert.Single(Game.Buttons(1));
    }

    [Theory]
    [InlineData(null, "True")]
    [InlineData("off", "True")]
    [InlineData("False", "False")]
    public void Start_turns_every_saved_setting_but_False_into_True(string saved, string expected)
    {
        Game.Start(0);
        // With null nothing is saved; otherwise both settings are saved and read by a new start,
        // which must keep False and turn anything else into True.
        if (saved != null)
        {
            PlayerPrefs.SetString("MusicOn", saved);
            PlayerPrefs.SetString("SoundOn", saved);
            PlayerPrefs.Save();
            Game.Start(0, keepPrefs: true);
        }
        Assert.Equal((expected, expected), (PlayerPrefs.GetString("MusicOn"), PlayerPrefs.GetString("SoundOn")));
    }

    [Fact]
    public void Level_one_is_always_open_and_go_loads_it_two_seconds_later()
    {
        Game.Start(0);
        Game.Click(1);
        Assert.True(Game.Shows("BG2"));
        // Four style-17 buttons with nothing unlocked; a level whose pref holds its number removes
        // one.
        Assert.Equal(4, Game.Buttons(17).Count());
        Game.Click(19);
        Assert.True(Game.Shows("objective1"));
        Game.Click(8);
        // 95 frames, still short of the load; the next 0.1 s makes 2 s.
        Game.Do("wait 1.9");
        Assert.Equal(0, Application.loadedLevel);
        Game.Do("wait 0.1");
        Assert.Equal(1, Game.Count("activity indicator started"));
        Assert.Equal(1, Application.loadedLevel);
    }

    [Theory]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    [InlineData(5)]
    public void Level_n_is_open_only_while_its_pref_holds_n(int n)
    {
        Game.Start(0);
        // A pref of n+1 leaves level n locked; only n opens it, and the one-frame wait redraws
        // with the new value.
        PlayerPrefs.SetInt("LevelSel" + n, n + 1);
        Game.Click(1);
        Assert.Equal(4, Game.Buttons(17).Count());
        PlayerPrefs.SetInt("LevelSel" + n, n);
        Game.Do("wait 0.02");
        Assert.Equal(3, Game.Buttons(17).Count());
        // The opened level is the second style-19 button, after level one.
        Game.Click(19, 1);
        Assert.True(Game.Shows("objective" + n));
        Game.Click(8);
        Game.Do("wait 2");
        Assert.Equal(n, Application.loadedLevel);
    }

    [Fact]
    public void A_locked_level_shows_the_notice_for_four_seconds()
    {
        Game.Start(0);
        Game.Click(1);
        // The third style-17 button is a locked level: its notice must be up at 3.9 s and gone at
        // 4.1 s, with no load.
        Game.Click(17, 2);
        Game.Do("wait 3.9");
        Assert.True(Game.Shows("objectivee"));
        Game.Do("wait 0.2");
        Assert.False(Game.Shows("objectivee"));
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void Back_returns_to_the_main_screen_and_clears_the_chosen_level()
    {
        Game.Start(0);
        Game.Click(1);
        Game.Click(19);
        // Back is style 20; reopening the select shows no objective panel, so the choice was
        // cleared.
        Game.Click(20);
        Assert.False(Game.Shows("BG2"));
        Game.Click(1);
        Assert.False(Game.Shows("objective1"));
    }

    [Fact]
    public void Escape_opens_the_quit_dialog_whose_no_closes_it_and_yes_quits()
    {
        Game.Start(0);
        Game.Do("key Escape");
        Assert.True(Game.Shows("Quit"));
        // Style 12 is no and closes the dialog; style 13 is yes, which goes through
        // Application.Quit and so reports exactly one quit event.
        Game.Click(12);
        Assert.False(Game.Shows("Quit"));
        Game.Do("key Escape");
        Game.Click(13);
        Assert.True(Engine.QuitAsked);
        Assert.Equal(1, Game.Count("quit"));
    }
}
