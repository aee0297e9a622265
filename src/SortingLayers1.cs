using UnityEngine;

public class SortingLayers1 : MonoBehaviour {
	public string ime_lejera ="Default";
	public int rb_u_lejeru = 1;
	// Use this for initialization
	void Start () {
		// Applied only in Start; this uses the renderer on this object.
		renderer.sortingLayerName = ime_lejera;
		renderer.sortingOrder=rb_u_lejeru;

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
