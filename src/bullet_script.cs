using UnityEngine;

public class bullet_script : MonoBehaviour {
	private float destruct_in = 3f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Moves 200 units per second along its own forward axis.
		transform.Translate(Vector3.forward*200f*Time.deltaTime);
		// Bullets that hit nothing are destroyed after 3 seconds.
		destruct_in-=Time.deltaTime;
		if(destruct_in<0f)
			Destroy(gameObject);
	}
}
