using UnityEngine;

public class SortingLayers : MonoBehaviour {
	public string ime_lejera ="Default";
	public int rb_u_lejeru = 10;
	// Use this for initialization
	void Start () {
		// The layer is set once at start, so changes made later in the Inspector have no effect.
		particleSystem.renderer.sortingLayerName = ime_lejera;
		particleSystem.renderer.sortingOrder=rb_u_lejeru;

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
