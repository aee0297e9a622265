// Level 1: sounds, score, game over, pause, screenshot and sorting layers.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts from level 0 with no saved settings (see PlayerTest), so the game is entered by
/// tapping dugmeNewGame, a button that Levels makes for a Transform field of the menu script.
/// </summary>
public class GameTests : PlayerTest
{
    /// <summary>
    /// The tests expect two lines to give 20 points, which passes the unsaved best and so leads to
    /// the record panel at game over.
    /// </summary>
    const string Record = "send SkriptaZaScore Linija 2";

    [Fact]
    public void Game_sounds_follow_saved_settings_on_where_never_saved_and_play()
    {
        Run("tap dugmeNewGame", "send SkriptaZaZvuke PustiKlik", "send SkriptaZaZvuke PustiPoen");
        var shown = Run("show");
        Assert.Contains("pozadinska_muzika volume 1 playing", shown);
        Assert.Contains("zvuk_za_klik volume 1 playing", shown);
        Assert.Contains("zvuk_za_poen volume 1 playing", shown);
        // Program.Start reloads level 0, but the settings file survives it, so the new scripts
        // read Zvuk=0. Muzika is still unsaved, so the music stays at volume 1.
        PlayerPrefs.SetInt("Zvuk", 0);
        Program.Start();
        shown = Run("tap dugmeNewGame", "show");
        Assert.Contains("pozadinska_muzika volume 1 playing", shown);
        Assert.Contains("zvuk_za_klik volume 0", shown);
    }

    [Fact]
    public void Lines_add_points_shown_by_digit_and_passing_the_best_saves_it()
    {
        // Ten points per line: three lines show "30" in the last two of the seven slots and are
        // expected to move the row to x 2.75.
        Run("tap dugmeNewGame", "send SkriptaZaScore Linija 3");
        Assert.Equal("-----30", Digits("skor"));
        Assert.Equal(2.75f, Program.Find("skor").transform.localPosition.x);
        Assert.Equal("-----30", Digits("HS_Cifre"));
        Assert.Equal(30, PlayerPrefs.GetInt("best"));
    }

    [Fact]
    public void Digit_counts_change_at_their_bounds_and_the_best_is_followed_only_once_passed()
    {
        // With a preset best of 99, a score of 0 shows one digit and the best row keeps 99 until
        // the score passes it.
        PlayerPrefs.SetInt("best", 99);
        Run("tap dugmeNewGame", "send SkriptaZaScore Linija 0");
        Assert.Equal("-----99", Digits("HS_Cifre"));
        Assert.Equal("------0", Digits("skor"));
        Run("send SkriptaZaScore Linija 1");
        Assert.Equal("-----10", Digits("skor"));
        Assert.Equal("-----99", Digits("HS_Cifre"));
        // 10 + 90 = 100: the third digit appears, the best follows, and the row is expected at x
        // 3.
        Run("send SkriptaZaScore Linija 9");
        Assert.Equal("----100", Digits("skor"));
        Assert.Equal("----100", Digits("HS_Cifre"));
        Assert.Equal(3f, Program.Find("skor").transform.localPosition.x);
        // 100 + 999900 = 1000000 fills all seven slots, and the row is expected to stay at x 3.
        Run("send SkriptaZaScore Linija 99990");
        Assert.Equal("1000000", Digits("skor"));
        Assert.Equal(3f, Program.Find("skor").transform.localPosition.x);
    }

    [Fact]
    public void Five_lines_score_as_one()
    {
        // Five lines at once are expected to give 10 points, not 50.
        Run("tap dugmeNewGame", "send SkriptaZaScore Linija 5");
        Assert.Equal("-----10", Digits("skor"));
    }

    [Fact]
    public void Game_over_asks_for_an_ad_and_shows_the_record_panel_once_the_best_was_passed()
    {
        // The Android stub prints each call as the class plus the method, and the activity's class
        // ends in ".currentActivity", hence this text.
        Assert.Contains("currentActivity.Reklame()", Run("tap dugmeNewGame", Record, "send SkriptaZaScore GameOver"));
        Assert.True(Shown("HighScore"));
        Assert.False(Shown("Game_Over"));
        Assert.Equal("20", Program.Find("score_1").GetComponent<TextMesh>().text);
        Assert.Equal("20", Program.Find("score_2").GetComponent<TextMesh>().text);
        // Suspending prints no ad request; resuming asks for the ad again.
        Assert.DoesNotContain("Reklame", Run("suspend"));
        Assert.Contains("currentActivity.Reklame()", Run("resume"));
    }

    [Fact]
    public void Record_panel_submits_the_best_and_restarts_with_it()
    {
        Run("tap dugmeNewGame", Record, "send SkriptaZaScore GameOver");
        Assert.Contains("currentActivity.Submit(20)", Run("tap Dugme_Submit_Score"));
        // Restart reloads level 1: the score row is all hidden, while the saved best of 20 shows.
        Run("tap Dugme_Restart");
        Assert.Equal(1, Host.Level);
        Assert.False(Shown("HighScore"));
        Assert.Equal("-------", Digits("skor"));
        Assert.Equal("-----20", Digits("HS_Cifre"));
    }

    [Fact]
    public void Game_over_panel_shows_while_the_best_stands_has_no_submit_and_leads_to_the_menu()
    {
        // A best of 50 stands against 20 points, so the plain panel shows. Levels builds that
        // panel with only two buttons, so the submit button exists only under the hidden HighScore
        // panel.
        PlayerPrefs.SetInt("best", 50);
        Run("tap dugmeNewGame", Record, "send SkriptaZaScore GameOver");
        Assert.True(Shown("Game_Over"));
        Assert.False(Shown("HighScore") || Shown("Dugme_Submit_Score"));
        Run("tap Dugme_Main_Menu");
        Assert.Equal(0, Host.Level);
    }

    [Fact]
    public void A_game_over_press_released_over_another_button_does_nothing()
    {
        Run("tap dugmeNewGame", Record, "send SkriptaZaScore GameOver");
        // Pressed on Restart but released on Submit: nothing is printed, the record panel stays,
        // and no button keeps its pressed look.
        Assert.Equal("", Run("tap Dugme_Restart Dugme_Submit_Score"));
        Assert.True(Shown("HighScore"));
        // Three: one per button of the visible HighScore panel; the two under the inactive
        // Game_Over panel are not active in the hierarchy.
        Assert.Equal(3, Host.Objects.Count(o => o.name == "normal" && o.activeInHierarchy));
        Assert.False(Shown("pressed"));
    }

    [Fact]
    public void Pause_slows_time_until_resume_the_back_key_or_the_main_menu()
    {
        Run("tap dugmeNewGame", "activate Pause_menu");
        Assert.Equal(0.001f, Time.timeScale);
        Run("tap dugmeResume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("Pause_menu"));
        Run("activate Pause_menu", "key Escape");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("Pause_menu"));
        Run("activate Pause_menu", "tap dugmeMainMenu");
        // Going to the menu from pause is expected to restore timeScale to 1 as well as to load
        // level 0.
        Assert.Equal((1f, 0), (Time.timeScale, Host.Level));
    }

    [Fact]
    public void Pause_sound_and_music_buttons_flip_their_settings_icons_and_volumes()
    {
        Run("tap dugmeNewGame", "activate Pause_menu", "tap dugmeSound", "tap dugmeMusic");
        // Missing keys count as 1 here, so a sum of 0 means both were saved as 0.
        Assert.Equal(0, PlayerPrefs.GetInt("Zvuk", 1) + PlayerPrefs.GetInt("Muzika", 1));
        Assert.True(Shown("SoundOff") && Shown("MusicOff"));
        var shown = Run("show");
        Assert.Contains("zvuk_za_klik volume 0", shown);
        Assert.Contains("zvuk_za_poen volume 0", shown);
        Assert.Contains("pozadinska_muzika volume 0", shown);
        Run("tap dugmeSound");
        Assert.True(Shown("SoundOn"));
        Assert.Contains("zvuk_za_poen volume 1", Run("show"));
    }

    [Fact]
    public void Screenshots_are_numbered_on_after_a_restart()
    {
        Assert.Contains("ScrEEn10.jpg", Run("tap dugmeNewGame", "key P"));
        Assert.Contains("ScrEEn11.jpg", Run("key P"));
        // Numbering continues across Program.Start, which rebuilds every object but keeps the
        // settings file and static fields.
        Program.Start();
        Assert.Contains("ScrEEn12.jpg", Run("tap dugmeNewGame", "key P"));
        // The stub writes an empty file of that name in the working directory.
        Assert.True(File.Exists("ScrEEn12.jpg"));
    }

    [Fact]
    public void Sorting_layers_are_set_at_start()
    {
        var shown = Run("tap dugmeNewGame", "show");
        // Levels gives these scripts their layer names and orders; show prints each renderer's
        // values.
        Assert.Contains("SortingLayers layer Effects order 5", shown);
        Assert.Contains("SortingLayers1 layer Board order 2", shown);
    }
}
