// Drives the Player's levels through the stand-in's host calls, as the program does. Tests run one
// at a time, since the engine is static, each from empty saved settings.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class PlayerTest
{
    readonly StringWriter output = new StringWriter();

    protected PlayerTest()
    {
        File.Delete("PlayerPrefs.txt");
        Console.SetOut(output);
        Program.Start();
    }

    /// <summary>What the commands print.</summary>
    protected string Run(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        foreach (var command in commands) Program.Command(command);
        return output.ToString();
    }

    protected static bool Shown(string name) => Host.Objects.Any(o => o.name == name && o.activeInHierarchy);

    /// <summary>The digit shown in each slot of a digit row, "-" for a hidden slot.</summary>
    protected static string Digits(string name)
    {
        var row = Program.Find(name).transform;
        return string.Concat(Enumerable.Range(0, row.childCount).Select(row.GetChild).Select(slot => !slot.gameObject.activeSelf ? "-"
            : Enumerable.Range(0, 10).Select(slot.GetChild).Single(d => d.gameObject.activeSelf).gameObject.name));
    }
}

public class StartTests : PlayerTest
{
    [Fact]
    public void Starts_on_the_menu_and_shows_the_banner_two_seconds_later()
    {
        Assert.Equal(0, Host.Level);
        Assert.True(Shown("HolderMain"));
        Assert.False(Shown("HolderHowToPlay"));
        Assert.DoesNotContain("showAd", Run("wait 1.9"));
        Assert.Contains("playads.showAd()", Run("wait 0.2"));
    }
}
