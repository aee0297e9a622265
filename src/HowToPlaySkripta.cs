/*
 * Closes this how-to-play panel and reactivates HolderMain, either when Escape is released or when
 * a click is completed over the main-menu button. A press on that button sets a flag, shows the
 * hover object and plays a sound. The release hides the hover object and goes back only if the
 * flag is set and the ray still hits the button.
 */
using UnityEngine;

public class HowToPlaySkripta : MonoBehaviour {

    public GameObject HolderMain;

    public Transform DugmeMainMenu;
    public GameObject MainMenuHover;

    public AudioSource zvukzadugme;

    private bool kliknutoMainMenu;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            NazadNaMainMenu();
        }
        else if (Input.GetMouseButtonDown(0))
        {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform == DugmeMainMenu)
                {
                    kliknutoMainMenu = true;
                    MainMenuHover.SetActive(true);
                    zvukzadugme.Play();
                }
            }

        }
        else if (Input.GetMouseButtonUp(0))
        {
            MainMenuHover.SetActive(false);
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform == DugmeMainMenu && kliknutoMainMenu)
                {
                    NazadNaMainMenu();
                }
            }
            // The flag is cleared on every release, so a later release needs a fresh press on the
            // button.
            kliknutoMainMenu = false;
        }
	
	}


    void NazadNaMainMenu()
    {
        HolderMain.SetActive(true);

        gameObject.SetActive(false);
    }

}
