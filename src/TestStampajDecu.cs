using UnityEngine;

/// <summary>
/// This class has no behaviour; it runs nothing at start or per frame.
/// </summary>
public class TestStampajDecu : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
}
