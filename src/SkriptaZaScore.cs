/*
 * Keeps a running score, draws it as one sprite object per digit, and tracks a high score that is
 * saved in PlayerPrefs under "best". Start reads the stored best and draws it. Linija turns a
 * count into points and passes them to ObracunajSkor. ObracunajSkor picks a digit count from the
 * total's size and redraws the score. Once the total passes the best that was loaded at Start, it
 * also redraws the high-score digits. GameOver fills both text meshes and shows one of two panels.
 * Resuming the app and ending the game both call a Java method on the Android activity.
 */
using UnityEngine;

public class SkriptaZaScore : MonoBehaviour {
	public GameObject skor;
	private int ukupnopoena = 0;
	private bool novi_hs = false;
	public GameObject HighScore;
	public GameObject Game_Over;
	private int hs_za_prikaz = 0;
	private bool ostvaren_hs = false;
	public TextMesh score_1;
	public TextMesh score_2;
	public GameObject HS_Cifre;
	
	// Use this for initialization
	void Start () {
		PrikaziHighScore();

	}
	public void Linija(int broj){
		// Five gives 10 points; any other count gives ten per unit, so 3 gives 30.
		int poeni=10;
		if (broj == 5){
			poeni=10;}
		else 
		{poeni= broj*10;}
		ObracunajSkor(poeni);
	}
	
	private void ObracunajSkor(int poeni){
		ukupnopoena = ukupnopoena + poeni;
		// Compares against the best loaded at Start, not the live one. The flag is never reset, so
		// every later update redraws and saves the high score too.
		if (ukupnopoena > hs_za_prikaz){
			ostvaren_hs=true;
		}
		if (ukupnopoena > 999999){
			PrikaziSkor(7);
			if (ostvaren_hs==true){
			PrikaziHSkor(7,ukupnopoena);
			}
		}
		else if (ukupnopoena > 99999){
			PrikaziSkor(6);
			if (ostvaren_hs==true){
				PrikaziHSkor(6,ukupnopoena);
			}
		}
		else if (ukupnopoena > 9999){
			PrikaziSkor(5);
			if (ostvaren_hs==true){
				PrikaziHSkor(5,ukupnopoena);
			}
		}
		else if (ukupnopoena > 999){
			PrikaziSkor(4);
			if (ostvaren_hs==true){
				PrikaziHSkor(4,ukupnopoena);
			}
		}
		else if (ukupnopoena > 99){
			PrikaziSkor(3);
			if (ostvaren_hs==true){
				PrikaziHSkor(3,ukupnopoena);
			}
		}
		else if (ukupnopoena > 9){
			PrikaziSkor(2);
			if (ostvaren_hs==true){
				PrikaziHSkor(2,ukupnopoena);
			}
		}
		else{
			PrikaziSkor(1);
			if (ostvaren_hs==true){
				PrikaziHSkor(1,ukupnopoena);
			}
		}
	}
	private void PrikaziSkor(int brojcifara){
		// Digits are stored least significant first, so 405 with three digits gives {5,0,4}.
		int[] cifre = new int[brojcifara];
		int temp_ukupnopoena = ukupnopoena;
		int bazabrojevnogsistema = 10;
		for (int i=0; i<brojcifara;i++){
			cifre[i]=temp_ukupnopoena % bazabrojevnogsistema;
			temp_ukupnopoena = temp_ukupnopoena / bazabrojevnogsistema;
		}
		
		DeaktivirajSvuDecuNaObjektu(skor);
		
		if (brojcifara != 7){
			// With three digits, x is 2*0.25+2.5 = 3.0. A seven-digit score keeps its current
			// position.
			skor.transform.localPosition = new Vector3((brojcifara-1)*0.25f+2.5f, skor.transform.localPosition.y,skor.transform.localPosition.z);
		}
		for(int i = 0; i < cifre.Length; i++){
			// Digit i uses child childCount-1-i, so the ones digit fills the last child. Each slot
			// holds ten children indexed by digit value.
			skor.transform.GetChild(skor.transform.childCount-1-i).gameObject.SetActive(true);
			DeaktivirajSvuDecuNaObjektu(skor.transform.GetChild(skor.transform.childCount-1-i).gameObject);
			skor.transform.GetChild(skor.transform.childCount-1-i).GetChild(cifre[i]).gameObject.SetActive(true);
		}
		
	}
	private void DeaktivirajSvuDecuNaObjektu(GameObject obj){
		for(int i = 0; i < obj.transform.childCount; i++){
			obj.transform.GetChild(i).gameObject.SetActive(false);
		}
	}
	public void GameOver(){
	Reklama();
		score_1.text=ukupnopoena.ToString();
		score_2.text=ukupnopoena.ToString();
		Debug.Log ("kraj igre");
		if (ostvaren_hs==true){
			HighScore.SetActive(true);
			Debug.Log ("a i high score");
		}
		else
		{Game_Over.SetActive(true);}
	}
	void OnApplicationPause( bool status )
	{
		// A false status means the app is resuming rather than pausing.
		if ( status == false )
		{	Debug.Log("!status");
			Reklama();
		}
	}
	private void Reklama(){
		Debug.Log("Reklama");
		// Fetches UnityPlayer.currentActivity through JNI and invokes its "Reklame" method. The
		// using blocks release both Java references.
		using (AndroidJavaClass unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
			using (AndroidJavaObject unityActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity")) {
				unityActivity.Call("Reklame");
			}
		}
	}



	private void PrikaziHighScore(){
		int hs=0;
		// With no saved key the best is 0, which draws as a single digit.
		if (PlayerPrefs.HasKey("best")){
			hs = PlayerPrefs.GetInt("best",0);
		}
		hs_za_prikaz = hs;
		if (hs > 999999){
			PrikaziHSkor(7,hs);
		}
		else if (hs > 99999){
			PrikaziHSkor(6,hs);
		}
		else if (hs > 9999){
			PrikaziHSkor(5,hs);
		}
		else if (hs > 999){
			PrikaziHSkor(4,hs);
		}
		else if (hs > 99){
			PrikaziHSkor(3,hs);
		}
		else if (hs > 9){
			PrikaziHSkor(2,hs);
		}
		else{
			PrikaziHSkor(1,hs);
		}
		
	}

	private void PrikaziHSkor(int brojcifara, int poeni){
		int[] cifre = new int[brojcifara];
		int temp_hs = poeni;
		int bazabrojevnogsistema = 10;
		for (int i=0; i<brojcifara;i++){
			cifre[i]=temp_hs % bazabrojevnogsistema;
			temp_hs = temp_hs / bazabrojevnogsistema;
		}
		DeaktivirajSvuDecuNaObjektu(HS_Cifre);
		
		if (brojcifara != 7){
			// With three digits, x is 2*0.25-5.5 = -5.0.
			HS_Cifre.transform.localPosition = new Vector3((brojcifara-1)*0.25f-5.5f, HS_Cifre.transform.localPosition.y, HS_Cifre.transform.localPosition.z);
		}
		for(int i = 0; i < cifre.Length; i++){
			HS_Cifre.transform.GetChild(HS_Cifre.transform.childCount-1-i).gameObject.SetActive(true);
			DeaktivirajSvuDecuNaObjektu(HS_Cifre.transform.GetChild(HS_Cifre.transform.childCount-1-i).gameObject);
			HS_Cifre.transform.GetChild(HS_Cifre.transform.childCount-1-i).GetChild(cifre[i]).gameObject.SetActive(true);
		}
		
		// Runs on every redraw, including the one from Start, so the value shown is always the
		// value stored.
		PlayerPrefs.SetInt("best",poeni);
	}
}
