/*
 * Runs the main menu, whose buttons are 3D colliders found by raycasting from the main camera at
 * the mouse position. A press on a button sets that button's flag and swaps its normal image for
 * its hover image, and the action runs only when the release also lands on that button with its
 * flag set. The sound and music toggles store 0 or 1 under the PlayerPrefs keys "Zvuk" and
 * "Muzika", defaulting to 1 when unset, and set the matching AudioSource volume to match. OnEnable
 * restores this state each time the menu object is activated and asks the plugin object to show a
 * banner. How to Play and High Scores activate a holder and deactivate this object, so
 * reactivating the menu reruns OnEnable.
 */
using UnityEngine;





public class MainMenuSkripta : MonoBehaviour {

	public Transform dugmeNewGame;
	public Transform dugmeLeaderboard;
	public Transform dugmeHowToPlay;
	public Transform dugmeHighScore;
	public Transform dugmeSound;
	public Transform dugmeMusic;
	public GameObject NewGameHover;
	public GameObject NewGame;
	public GameObject LeaderboardHover;
	public GameObject Leaderboard;
	public GameObject HowToPlayHover;
	public GameObject HowToPlay;
	public GameObject HighScoreHover;
	public GameObject HighScore;
	public GameObject SoundOff;
	public GameObject SoundOn;
	public GameObject MusicOff;
	public GameObject MusicOn;
	
	/// <summary>
	/// Press flags, one per button. Each is set on press over its button, needed on release over
	/// the same button, and cleared at the end of every release.
	/// </summary>
	private bool kliknutoNewGame;
	private bool kliknutoLeader;
	private bool kliknutoHowToPlay;
	private bool kliknutoHighScore;
	private bool kliknutosound;
	private bool kliknutomusic;
	
	public AudioSource pozadinska;
	public AudioSource zvuk_za_dugme;
	public GameObject objekat_za_plugin;
	
	public GameObject HolderHowToPlay;
	public GameObject HolderHighScores;
	

	// Use this for initialization
	private void OnEnable () {
		
		// Clearing the flags on each enable stops a press from before the menu was hidden from
		// firing an action on the first release afterwards.
		kliknutoNewGame = false;
		kliknutoLeader = false;
		kliknutoHowToPlay = false;
		kliknutoHighScore = false;
		kliknutosound = false;
		kliknutomusic = false;
		// Start with every normal image shown and every hover image hidden.
		ResetujDugmice();
		
		// GetInt returns 1 for a key never saved, so music starts on at first launch.
		if(PlayerPrefs.GetInt("Muzika",1) == 1) {
			//postavljanje vidljivosti dugmadi za music
			MusicOn.SetActive(true);
			MusicOff.SetActive(false);
			
			pozadinska.volume = 1;
			pozadinska.Play();
			
		} else {
			
			//postavljanje vidljivosti dugmadi za music
			MusicOn.SetActive(false);
			MusicOff.SetActive(true);
			
			// Music is started even when off, only at volume 0, because MusicFja changes volume
			// and never calls Play. Turning music back on is then just a volume change.
			pozadinska.volume = 0;
			pozadinska.Play();
			
		}
		
		// Only the click source's volume is set here; nothing is played.
		if(PlayerPrefs.GetInt("Zvuk",1) == 1) {
			
			//postavljanje vidljivosti dugmadi za sound
			SoundOn.SetActive(true);
			SoundOff.SetActive(false);
			//skaliranje volume
			zvuk_za_dugme.volume = 1;
			
			
		} else {
			//postavljanje vidljivosti dugmadi za sound
			SoundOn.SetActive(false);
			SoundOff.SetActive(true);
			//skaliranje volume
			zvuk_za_dugme.volume = 0;
			
		}
		
		// SendMessage calls a method named Prikazi_Baner on the components of objekat_za_plugin.
		Ukljuci_Baner();
	}
	
	// Update is called once per frame
	private void Update () {
		
		//test za android back fju
		if(Input.GetKeyUp(KeyCode.Escape)){
			// Escape is the Android back key, which here quits the app.
			Application.Quit();
		}
		
		if(Input.GetMouseButtonDown(0)) {
		RaycastHit pogodjeno;
		// Camera.main must exist, meaning a camera tagged MainCamera, or this line throws.
		Ray zrakaKlika = Camera.main.ScreenPointToRay(Input.mousePosition);
		
			if(Physics.Raycast(zrakaKlika, out pogodjeno)) {
				if(pogodjeno.transform == dugmeNewGame) {
					kliknutoNewGame = true;
					KliknutoDugme(NewGame,NewGameHover);
					zvuk_za_dugme.Play();
				}
				if(pogodjeno.transform == dugmeLeaderboard) {
					kliknutoLeader = true;
					KliknutoDugme(Leaderboard,LeaderboardHover);
					zvuk_za_dugme.Play();
				}
				if(pogodjeno.transform == dugmeHowToPlay) {
					kliknutoHowToPlay = true;
					KliknutoDugme(HowToPlay,HowToPlayHover);
					zvuk_za_dugme.Play();
				}
				if(pogodjeno.transform == dugmeHighScore) {
					kliknutoHighScore = true;
					KliknutoDugme(HighScore,HighScoreHover);
					zvuk_za_dugme.Play();
				}
				// The sound and music buttons have no hover image, so a press only plays the click
				// and sets the flag.
				if(pogodjeno.transform == dugmeSound) {
					zvuk_za_dugme.Play();
					kliknutosound = true;
				}
				if(pogodjeno.transform == dugmeMusic) {
					zvuk_za_dugme.Play();
					kliknutomusic = true;
				}		
			}
			
			
			
		}
		
		
		if (Input.GetMouseButtonUp(0)){
			// Resetting first reverts every hover image, whether or not the release hits a button.
			ResetujDugmice();
			RaycastHit pogodjeno;
			Ray zrakaKlika = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(zrakaKlika, out pogodjeno)){
				// Example: press on New Game, drag to Leaderboard and release. kliknutoLeader is
				// false, so nothing runs, and the New Game hover has already been reverted.
				if(pogodjeno.transform == dugmeNewGame && kliknutoNewGame) {
					NewGameFja();
				}
				
				if(pogodjeno.transform == dugmeLeaderboard && kliknutoLeader) {
					LeaderFja();
				}
				
				if(pogodjeno.transform == dugmeHowToPlay && kliknutoHowToPlay) {
					HowToPlayFja();
				}
				
				if(pogodjeno.transform == dugmeHighScore && kliknutoHighScore) {
					HighScoreFja();
				}
				
				if(pogodjeno.transform == dugmeSound && kliknutosound) {
					ZvukFja();
				}
				
				if(pogodjeno.transform == dugmeMusic && kliknutomusic) {
					MusicFja();
				}
			}
						
				// Flags are cleared on every release, so a later release needs a press of its own.
				kliknutoNewGame = false;
				kliknutoLeader = false;
				kliknutoHowToPlay = false;
				kliknutoHighScore = false;
				kliknutosound = false;
				kliknutomusic = false;
		
		}
		
		
		
	}
	
	private void NewGameFja() {
				// The banner is hidden before the scene changes.
				IskljuciBaner();
				// Loads the scene at build index 1.
				Application.LoadLevel(1);
	}
	
	private void LeaderFja() {
		Debug.Log("Leader-fja");
		
		
		//pozivanje leaderboard-a!!!
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> (
                                                  "currentActivity"))
            {
                
                
                jo.Call("Leaderboard");
            }
        }
	}
	
	private void Ukljuci_Baner() {
		Debug.Log("zove fju ukljuci baner");
		objekat_za_plugin.SendMessage("Prikazi_Baner");
	}
	
	
	private void IskljuciBaner() {
		Debug.Log("zove fju iskljuci baner");
		objekat_za_plugin.SendMessage("Skloni_Baner");
	}
	
	
	private void HowToPlayFja() {
		HolderHowToPlay.SetActive(true);
		// Deactivating this object stops its Update, so menu input is ignored while the holder is
		// shown.
		gameObject.SetActive(false);
	}
	
	private void HighScoreFja() {
		//prikazivanje high scores
		HolderHighScores.SetActive(true);
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// The first object is hidden and the second shown, so press swaps normal for hover.
	/// </summary>
	private void KliknutoDugme(GameObject objZaIskljuci, GameObject objZaUkljuci){
		objZaIskljuci.SetActive(false);
		objZaUkljuci.SetActive(true);
	}
	
	private void ResetujDugmice() {
		NewGameHover.SetActive(false);
		LeaderboardHover.SetActive(false);
		HowToPlayHover.SetActive(false);
		HighScoreHover.SetActive(false);
		
		NewGame.SetActive(true);
		Leaderboard.SetActive(true);
		HowToPlay.SetActive(true);
		HighScore.SetActive(true);
	}
	
	private void ZvukFja() {
		// Flips the stored value and applies it at once to the button images and to the click
		// volume.
		if(PlayerPrefs.GetInt("Zvuk",1) == 1) {
			PlayerPrefs.SetInt("Zvuk",0);
			SoundOn.SetActive(false);
			SoundOff.SetActive(true);
			zvuk_za_dugme.volume = 0;
		} else {
			PlayerPrefs.SetInt("Zvuk",1);
			SoundOn.SetActive(true);
			SoundOff.SetActive(false);
			zvuk_za_dugme.volume = 1;
		}
		
	}
	
	private void MusicFja() {
		// Same flip for "Muzika". The background source keeps playing and is muted only by its
		// volume.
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
