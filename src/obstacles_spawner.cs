using UnityEngine;

public class obstacles_spawner : MonoBehaviour {
	public GameObject OB;
	// Use this for initialization
	void Start () {
		// Range 1 to 4 inclusive, so an obstacle appears with one chance in four.
		int ran = Random.Range(1,5);
		if(ran==3)Instantiate(OB,transform.position,transform.rotation);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
