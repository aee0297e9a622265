/*
 * Runs the pause overlay. Enabling it sets Time.timeScale to 0.001 so scaled game time almost
 * stops, and both Resume and Main Menu restore it to 1. Buttons use the same press-then-release
 * raycast check as the main menu. OnEnable only matches the toggle images to the stored "Zvuk" and
 * "Muzika" values and changes no volumes. The toggles rewrite those keys and set the volume of the
 * background, click and point sources.
 */
using UnityEngine;

public class Pause_menu : MonoBehaviour {
	public Transform dugmeResume;
	public Transform dugmeMainMenu;
	public Transform dugmeSound;
	public Transform dugmeMusic;
	
	public GameObject ResumeHover;
	public GameObject Resume;
	public GameObject MainMenuHover;
	public GameObject MainMenu;
	public GameObject SoundOff;
	public GameObject SoundOn;
	public GameObject MusicOff;
	public GameObject MusicOn;
	
	private bool kliknutoresume;
	private bool kliknutomain;
	private bool kliknutosound;
	private bool kliknutomusic;
	
	public AudioSource pozadinska;
	public AudioSource zvuk_za_klik;
	public AudioSource zvuk_za_poen;
	
	private void OnEnable() {
		// timeScale is global and does not affect Update or Input. It stays near zero for the
		// whole scene until ResumeFja or MainFja resets it.
		Time.timeScale = 0.001f;
		kliknutoresume = false;
		kliknutomain = false;
		kliknutosound = false;
		kliknutomusic = false;
		ResetujDugmice();
		
		if(PlayerPrefs.GetInt("Muzika",1) == 1) {
			MusicOn.SetActive(true);
			MusicOff.SetActive(false);
			
		} else {
			MusicOn.SetActive(false);
			MusicOff.SetActive(true);
		}
		
		if(PlayerPrefs.GetInt("Zvuk",1) == 1) {
			SoundOn.SetActive(true);
			SoundOff.SetActive(false);
			
		} else {
			SoundOn.SetActive(false);
			SoundOff.SetActive(true);
		}
		
	}
	
	private void Update(){
		//test za android back fju
		if(Input.GetKeyUp(KeyCode.Escape)){
			// Escape, the Android back key, resumes here, while the main menu quits on it.
			ResumeFja();
		}
		
		
		if(Input.GetMouseButtonDown(0)) {
		RaycastHit pogodjeno;
		Ray zrakaKlika = Camera.main.ScreenPointToRay(Input.mousePosition);
		
			if(Physics.Raycast(zrakaKlika, out pogodjeno)) {
				if(pogodjeno.transform == dugmeResume) {
					kliknutoresume = true;
					KliknutoDugme(Resume,ResumeHover);
				}
				if(pogodjeno.transform == dugmeMainMenu) {
					kliknutomain = true;
					KliknutoDugme(MainMenu,MainMenuHover);
				}
				// Sound and music buttons have no hover image and only record the press.
				if(pogodjeno.transform == dugmeSound) {
					kliknutosound = true;
				}
				if(pogodjeno.transform == dugmeMusic) {
					kliknutomusic = true;
				}		
			}
			
			
			
		}
		
		
		if (Input.GetMouseButtonUp(0)){
			RaycastHit pogodjeno;
			Ray zrakaKlika = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(zrakaKlika, out pogodjeno)){
				// Hover images reset only when the release ray hits some collider; a release over
				// empty space leaves the hover shown.
				ResetujDugmice();
		
				// After ResumeFja deactivates this object, the rest of this Update still runs, so
				// the flags below are still cleared.
				if(pogodjeno.transform == dugmeResume && kliknutoresume) {
					ResumeFja();
					
				}
					
				if(pogodjeno.transform == dugmeMainMenu && kliknutomain) {
					MainFja();
				}
				
				if(pogodjeno.transform == dugmeSound && kliknutosound) {
					ZvukFja();
				}
				
				if(pogodjeno.transform == dugmeMusic && kliknutomusic) {
					MusicFja();
				}
			}
					
				// Cleared on every release, so each action needs a fresh press.
				kliknutoresume = false;
				kliknutomain = false;
				kliknutosound = false;
				kliknutomusic = false;
		
		}
		
		
		
	}
	
	
	private void KliknutoDugme(GameObject objZaIskljuci, GameObject objZaUkljuci){
		objZaIskljuci.SetActive(false);
		objZaUkljuci.SetActive(true);
	}
	
	private void ResetujDugmice() {
		
		ResumeHover.SetActive(false);
		MainMenuHover.SetActive(false);
		
		Resume.SetActive(true);
		MainMenu.SetActive(true);
	}
	
		
	private void ResumeFja() {
		// Restoring the time scale before hiding is needed, because nothing else here sets it back
		// to 1.
		Time.timeScale = 1.0f;
		gameObject.SetActive(false);
	}
	
	private void MainFja() {
		// Time.timeScale persists across scene loads, so it must be reset before scene 0 loads or
		// the menu would run at 0.001.
		Time.timeScale = 1.0f;
		Application.LoadLevel(0);
	}
	
	private void ZvukFja() {
		// Sound covers both the click and the point sources, so both volumes flip together.
		if(PlayerPrefs.GetInt("Zvuk",1) == 1) {
			PlayerPrefs.SetInt("Zvuk",0);
			SoundOn.SetActive(false);
			SoundOff.SetActive(true);
			zvuk_za_klik.volume = 0;
			zvuk_za_poen.volume = 0;
			
		} else {
			PlayerPrefs.SetInt("Zvuk",1);
			SoundOn.SetActive(true);
			SoundOff.SetActive(false);
			zvuk_za_klik.volume = 1;
			zvuk_za_poen.volume = 1;
		}
		
	}
	
	private void MusicFja() {
		// Only the background source's volume changes. It is not stopped or started.
		if(PlayerPrefs.GetInt("Muzika",1) == 1) {
			PlayerPrefs.SetInt("Muzika",0);
			MusicOn.SetActive(false);
			MusicOff.SetActive(true);
			pozadinska.volume = 0;
			
		} else {
			PlayerPrefs.SetInt("Muzika",1);
			MusicOn.SetActive(true);
			MusicOff.SetActive(false);
			pozadinska.volume = 1;
		}
		
	}
}
