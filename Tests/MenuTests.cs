// Level 0: the main menu, its panels and the ad banner.
using UnityEngine;
using Xunit;

public class MenuTests : PlayerTest
{
    [Fact]
    public void Menu_start_follows_saved_music_and_sound()
    {
        // On a first run, music plays at volume 1 and both settings show their On icons.
        Assert.Contains("pozadinska volume 1 playing", Run("show"));
        Assert.True(Shown("MusicOn") && Shown("SoundOn"));
        PlayerPrefs.SetInt("Muzika", 0);
        PlayerPrefs.SetInt("Zvuk", 0);
        Program.Start();
        var shown = Run("show");
        // Music that is switched off still plays, but at volume 0.
        Assert.Contains("pozadinska volume 0 playing", shown);
        Assert.Contains("zvuk_za_dugme volume 0", shown);
        Assert.True(Shown("MusicOff") && Shown("SoundOff"));
        Assert.False(Shown("MusicOn") || Shown("SoundOn"));
    }

    [Fact]
    public void New_game_hides_the_banner_and_loads_the_game()
    {
        // Tapping New Game prints the ad plugin's hideAd call and loads level 1.
        Assert.Contains("playads.hideAd()", Run("tap dugmeNewGame"));
        Assert.Equal(1, Host.Level);
    }

    [Fact]
    public void A_press_released_over_another_button_does_nothing()
    {
        // Pressed on New Game but released on How To Play: nothing is printed, the level stays 0,
        // and the normal image is back with its hover look hidden.
        Assert.Equal("", Run("tap dugmeNewGame dugmeHowToPlay"));
        Assert.Equal(0, Host.Level);
        Assert.False(Shown("HolderHowToPlay"));
        Assert.True(Shown("NewGame"));
        Assert.False(Shown("NewGameHover"));
    }

    [Fact]
    public void How_to_play_opens_and_its_button_or_the_back_key_returns()
    {
        Run("tap dugmeHowToPlay");
        Assert.True(Shown("HolderHowToPlay"));
        Assert.False(Shown("HolderMain"));
        // Returning is expected to print a line that names Prikazi_Baner.
        Assert.Contains("Prikazi_Baner", Run("tap DugmeMainMenu"));
        Assert.True(Shown("HolderMain"));
        Run("tap dugmeHowToPlay");
        Assert.Contains("Prikazi_Baner", Run("key Escape"));
        Assert.True(Shown("HolderMain"));
        // Escape on this panel only returns to the menu, unlike Escape on the main menu, which
        // quits.
        Assert.False(Shown("HolderHowToPlay") || Host.Quitting);
    }

    [Fact]
    public void High_score_panel_opens_and_the_back_key_returns()
    {
        Run("tap dugmeHighScore");
        Assert.True(Shown("HolderHighScores"));
        Assert.False(Shown("HolderMain"));
        Run("key Escape");
        Assert.True(Shown("HolderMain"));
        Assert.False(Shown("HolderHighScores") || Host.Quitting);
    }

    [Fact]
    public void Leaderboard_is_called_on_the_activity()
    {
        Assert.Contains("currentActivity.Leaderboard()", Run("tap dugmeLeaderboard"));
    }

    [Fact]
    public void Sound_and_music_buttons_flip_and_a_restart_keeps_them()
    {
        Run("tap dugmeSound", "tap dugmeMusic");
        Assert.Equal(0, PlayerPrefs.GetInt("Zvuk", 1) + PlayerPrefs.GetInt("Muzika", 1));
        Assert.True(Shown("SoundOff") && Shown("MusicOff"));
        Assert.Contains("pozadinska volume 0", Run("show"));
        // The flipped settings survive a restart because the settings file is kept.
        Program.Start();
        Assert.True(Shown("SoundOff") && Shown("MusicOff"));
        Run("tap dugmeSound");
        Assert.Equal(1, PlayerPrefs.GetInt("Zvuk"));
        Assert.True(Shown("SoundOn"));
        Assert.Contains("zvuk_za_dugme volume 1", Run("show"));
    }

    [Fact]
    public void The_back_key_on_the_menu_quits()
    {
        Run("key Escape");
        Assert.True(Host.Quitting);
    }

    [Fact]
    public void Banner_hides_at_once_and_no_show_follows_once_the_game_is_loaded()
    {
        Assert.Contains("playads.hideAd()", Run("send objekat_za_plugin Skloni_Baner"));
        // Loading level 1 one second in clears level 0's objects and coroutines, so nothing shows
        // the banner at the two-second mark, four seconds in.
        Assert.DoesNotContain("showAd", Run("wait 1", "tap dugmeNewGame", "wait 3"));
    }

    [Fact]
    public void A_hide_asked_for_during_the_banner_wait_comes_before_the_show()
    {
        // The hide, asked for at one second, must print before the show at two. If showAd were
        // missing, IndexOf gives -1 and the range check fails.
        var printed = Run("wait 1", "send objekat_za_plugin Skloni_Baner", "wait 2");
        Assert.InRange(printed.IndexOf("hideAd"), 0, printed.IndexOf("showAd"));
    }
}
