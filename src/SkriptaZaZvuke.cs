using UnityEngine;

/// <summary>
/// Applies saved music and sound settings by volume, not by stopping playback.
/// </summary>
public class SkriptaZaZvuke : MonoBehaviour {

    public static bool bool_ukljucena_muzika;
    /// <summary>
    /// These statics are only ever set to true here, never back to false.
    /// </summary>
    public static bool bool_ukljucen_zvuk = false;

    public AudioSource pozadinska_muzika;
    public AudioSource zvuk_za_klik;
    public AudioSource zvuk_za_poen;

    void Start () {

        // A missing key reads as 1, as in the menus, so music and sound start on.
        if (PlayerPrefs.GetInt("Muzika",1) == 1)
        {
            bool_ukljucena_muzika = true;

            pozadinska_muzika.volume = 1;
        }
        else
        {
            pozadinska_muzika.volume = 0;
        }

        if (PlayerPrefs.GetInt("Zvuk",1) == 1)
        {
            bool_ukljucen_zvuk = true;

            zvuk_za_klik.volume = 1;
            zvuk_za_poen.volume = 1;
        }
        else
        {
            zvuk_za_klik.volume = 0;
            zvuk_za_poen.volume = 0;
        }

        // Plays even when muted, so switching on later only needs a volume change.
        pozadinska_muzika.Play();

    }


    public void PustiKlik()
    {
        zvuk_za_klik.Play();
    }

    public void PustiPoen()
    {
        zvuk_za_poen.Play();

    }

    // Update is called once per frame
    void Update()
    {

    }

}
