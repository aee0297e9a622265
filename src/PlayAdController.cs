/*
 * Creates an Android Java object in Awake and forwards show and hide calls to it, so Awake must
 * run before either method uses the static jo.
 */
using UnityEngine; 
using System.Collections;
[System.Serializable]
public class PlayAdController : MonoBehaviour { 
	[System.NonSerialized]
	static PlayAdController s_Controller; 
	
	[System.NonSerialized]
	static AndroidJavaObject jo;
	
	[System.NonSerialized]
	static int iTime;
	
	
	public virtual void Awake()
	{
		s_Controller = this;
		jo = new AndroidJavaObject("com.example.googleplayplugin.playads");
	}
	
	
	public virtual IEnumerator Prikazi_Baner()
	{
		Debug.Log("function Prikazi_Baner()");
		
		// Only runs when started as a coroutine, and "showAd" is called two seconds later.
		yield return new WaitForSeconds(2F);
		
		jo.Call("showAd");
	}
	
	
	public virtual void Skloni_Baner()
	{
		Debug.Log("function Skloni_Baner()");
		
		jo.Call("hideAd");
	}

}
