using UnityEngine;

public class coin_script : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Rotates by a fixed 2 degrees per frame, so spin speed follows the frame rate.
		transform.Rotate(0f,0f,2f);
	}
}
