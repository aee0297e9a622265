/*
 * Runs the game-over screen's buttons by raycasting from the mouse on both press and release. A
 * press over a button records it and swaps its first child off and its second child on. A release
 * restores those children, then runs the button's action only if the release hits the same button
 * that was pressed. The submit button takes part only while high_score is set. Main menu and
 * restart load scene indices 0 and 1, and submit passes the "best" PlayerPrefs value to a "Submit"
 * method on the current Android activity.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {

    /// <summary>
    /// When false, the submit button is ignored on both press and release, and its children are
    /// never swapped.
    /// </summary>
    public bool high_score;

    public Transform Dugme_Main_Menu;
    public Transform Dugme_Restart;
    public Transform Dugme_Submit_Score;

    private Transform pritisnuto_dugme;



    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (Input.GetMouseButtonDown(0))
        {
            // This is cleared on every press, so a press that misses all buttons leaves nothing to
            // confirm on release.
            pritisnuto_dugme = null;

            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform == Dugme_Main_Menu)
                {
                    pritisnuto_dugme = Dugme_Main_Menu;
                    Dugme_Main_Menu.GetChild(0).gameObject.SetActive(false);
                    Dugme_Main_Menu.GetChild(1).gameObject.SetActive(true);
                }

                if (hit.transform == Dugme_Restart)
                {
                    pritisnuto_dugme = Dugme_Restart;
                    Dugme_Restart.GetChild(0).gameObject.SetActive(false);
                    Dugme_Restart.GetChild(1).gameObject.SetActive(true);
                }

                if (high_score)
                {
                    if (hit.transform == Dugme_Submit_Score)
                    {
                        pritisnuto_dugme = Dugme_Submit_Score;
                        Dugme_Submit_Score.GetChild(0).gameObject.SetActive(false);
                        Dugme_Submit_Score.GetChild(1).gameObject.SetActive(true);
                    }
                }
            }
        }


        if (Input.GetMouseButtonUp(0))
        {
            Dugme_Main_Menu.GetChild(0).gameObject.SetActive(true);
            Dugme_Restart.GetChild(0).gameObject.SetActive(true);
            Dugme_Main_Menu.GetChild(1).gameObject.SetActive(false);
            Dugme_Restart.GetChild(1).gameObject.SetActive(false);
            if (high_score)
            {
                Dugme_Submit_Score.GetChild(0).gameObject.SetActive(true);
                Dugme_Submit_Score.GetChild(1).gameObject.SetActive(false);
            }

            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // The hit must match the recorded press, so pressing one button and releasing over
            // another, or over nothing, does nothing.
            if (Physics.Raycast(ray, out hit) && pritisnuto_dugme != null)
            {
                if (hit.transform == Dugme_Main_Menu)
                {
                    if(pritisnuto_dugme == Dugme_Main_Menu)
                    {
                        Main_Menu();
                    }
                }

                if (hit.transform == Dugme_Restart)
                {
                    if (pritisnuto_dugme == Dugme_Restart)
                    {
                        Restart();
                    }
                }

                if (high_score)
                {
                    if (hit.transform == Dugme_Submit_Score)
                    {
                        if (pritisnuto_dugme == Dugme_Submit_Score)
                        {
                            Submit_Score();
                        }
                    }
                }
            }
        }
	
	}

    void Main_Menu()
    {
        Application.LoadLevel(0);
    }

    void Restart()
    {
        Application.LoadLevel(1);
    }

    void Submit_Score()
    {
        Debug.Log("otvori gplay services");

        // A missing "best" key reads as 0, so 0 is submitted.
        int temp_score = PlayerPrefs.GetInt("best");

        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("Submit", temp_score);
            }
        }

    }

}
