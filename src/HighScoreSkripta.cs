using UnityEngine;

/// <summary>
/// Back-key handler for the high-score panel.
/// </summary>
public class HighScoreSkripta : MonoBehaviour {

    public GameObject HolderMain;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            NazadNaMainMenu();
        }
	
	}


    void NazadNaMainMenu()
    {
        // Main menu is shown before this panel hides itself, since deactivating stops this Update.
        HolderMain.SetActive(true);

        gameObject.SetActive(false);

    }

}
