using UnityEngine;

public class street_tile : MonoBehaviour {
	public GameObject car1;
	public GameObject car2;
	public Transform s1;
	public Transform s2;
	// Use this for initialization
	void Start () {
		// Integer range 1 to 2: picks which of the two lanes gets a car.
		spawn_at(Random.Range(1,3));
	}
	public void spawn_at(int num ){
		// Chooses car1 or car2 with equal odds.
		int s = Random.Range(1,3);
		GameObject o = car1;
		if(s==1) o = car1;
		if(s==2) o = car2;
		if(num==1)
			Instantiate (o,s1.position,s1.rotation);
		else
			Instantiate (o,s2.position,s2.rotation);
	}
	// Update is called once per frame
	void Update () {
		
	}
}
