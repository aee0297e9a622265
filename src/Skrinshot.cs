using UnityEngine;

/// <summary>
/// Saves a screenshot on P, numbering files across sessions through a saved counter.
/// </summary>
public class Skrinshot : MonoBehaviour {

	private int broj;
	
	// Use this for initialization
	void Start () {
	
		broj = PlayerPrefs.GetInt("brojj",0);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.P)){
			// Files are named ScrEEn1 plus the counter, e.g. counter 3 gives ScrEEn13.jpg, at
			// twice the screen resolution.
			Application.CaptureScreenshot("ScrEEn1" + broj.ToString()+".jpg", 2);
			broj = broj + 1;
			// Saved after each shot so numbering continues after a restart instead of overwriting.
			PlayerPrefs.SetInt("brojj",broj);
		}
	}
}
