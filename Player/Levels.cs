// The engine's part: builds the game's two levels as their scenes would, with just the objects that
// the scripts' public fields are given, each named after the field that holds it or the script that
// it carries. Art is not drawn: an image is an empty object.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

static class Levels
{
    static int buttons;

    public static void Build(int level)
    {
        buttons = 0;
        if (level == 0) Menu();
        else Game();
    }

    static void Menu()
    {
        var plugin = Obj("objekat_za_plugin");
        plugin.AddComponent<PlayAdController>();
        var main = Obj("HolderMain");
        var help = Obj("HolderHowToPlay", null, false);
        var scores = Obj("HolderHighScores", null, false);
        var menu = Script<MainMenuSkripta>(main, m =>
        {
            m.pozadinska = Obj("pozadinska").AddComponent<AudioSource>();
            m.zvuk_za_dugme = Obj("zvuk_za_dugme").AddComponent<AudioSource>();
            m.objekat_za_plugin = plugin;
            m.HolderHowToPlay = help;
            m.HolderHighScores = scores;
        });
        Script<HowToPlaySkripta>(help, h =>
        {
            h.HolderMain = main;
            h.MainMenuHover = Obj("MainMenuHover", help.transform, false);
            h.zvukzadugme = menu.zvuk_za_dugme;
        });
        Script<HighScoreSkripta>(scores, h => h.HolderMain = main);
    }

    static void Game()
    {
        var sounds = Script<SkriptaZaZvuke>(Obj("SkriptaZaZvuke"));
        var record = Panel("HighScore", true);
        var over = Panel("Game_Over", false);
        Script<SkriptaZaScore>(Obj("SkriptaZaScore"), s =>
        {
            s.skor = Digits("skor");
            s.HS_Cifre = Digits("HS_Cifre");
            s.HighScore = record;
            s.Game_Over = over;
            s.score_1 = Obj("score_1", over.transform).AddComponent<TextMesh>();
            s.score_2 = Obj("score_2", record.transform).AddComponent<TextMesh>();
        });
        Script<Pause_menu>(Obj("Pause_menu", null, false), p =>
        {
            p.pozadinska = sounds.pozadinska_muzika;
            p.zvuk_za_klik = sounds.zvuk_za_klik;
            p.zvuk_za_poen = sounds.zvuk_za_poen;
        });
        Obj("Skrinshot").AddComponent<Skrinshot>();
        var particles = Obj("SortingLayers");
        particles.AddComponent<ParticleSystem>();
        particles.AddComponent<Renderer>();
        Script<SortingLayers>(particles, l => { l.ime_lejera = "Effects"; l.rb_u_lejeru = 5; });
        var sprite = Obj("SortingLayers1");
        sprite.AddComponent<Renderer>();
        Script<SortingLayers1>(sprite, l => { l.ime_lejera = "Board"; l.rb_u_lejeru = 2; });
    }

    static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        var o = new GameObject(name, parent);
        o.SetActive(active);
        return o;
    }

    /// <summary>Adds the script, lets wire hand it what it shares, and gives each field still empty
    /// an object of its own under the script's: a Transform is a button, a GameObject an image, an
    /// AudioSource a sound.</summary>
    static T Script<T>(GameObject holder, Action<T> wire = null) where T : MonoBehaviour, new()
    {
        var script = holder.AddComponent<T>();
        wire?.Invoke(script);
        foreach (var f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => f.GetValue(script) == null))
        {
            var o = Obj(f.Name, holder.transform);
            f.SetValue(script, f.FieldType == typeof(Transform) ? Button(o) : f.FieldType == typeof(AudioSource) ? o.AddComponent<AudioSource>() : o);
        }
        return script;
    }

    /// <summary>A collider at a point of its own.</summary>
    static Transform Button(GameObject o)
    {
        o.AddComponent<BoxCollider>();
        o.transform.localPosition = new Vector3(2 * ++buttons, 0, 0);
        return o.transform;
    }

    /// <summary>A hidden game-over panel; each button has child 0 for its normal look and child 1
    /// for its pressed look, and only the record panel has the submit button.</summary>
    static GameObject Panel(string name, bool record)
    {
        var panel = Obj(name, null, false);
        var script = panel.AddComponent<GameOver>();
        script.high_score = record;
        foreach (var f in new[] { "Dugme_Main_Menu", "Dugme_Restart", "Dugme_Submit_Score" }.Take(record ? 3 : 2))
        {
            var button = Button(Obj(f, panel.transform));
            Obj("normal", button);
            Obj("pressed", button, false);
            typeof(GameOver).GetField(f).SetValue(script, button);
        }
        return panel;
    }

    /// <summary>Seven hidden digit slots, each with children "0" to "9".</summary>
    static GameObject Digits(string name)
    {
        var row = Obj(name);
        for (int slot = 0; slot < 7; slot++)
        {
            var s = Obj("slot", row.transform, false);
            for (int d = 0; d < 10; d++) Obj(d.ToString(), s.transform, false);
        }
        return row;
    }
}
