using UnityEngine;

public class siren : MonoBehaviour {
	public GameObject light1;
	public GameObject light2;
	private float delay = 0.5f;
	private bool turn;
	// Use this for initialization
	void Start () {
		light1.SetActive(true);
		light2.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		// Swaps the two lights every half second.
		delay-=Time.deltaTime;
		if(delay<0f){
			delay=0.5f;
			turn=!turn;
		}
		// Exactly one light is active at any time.
		if(turn){
			light1.SetActive(false);
			light2.SetActive(true);
		}else{
			light1.SetActive(true);
			light2.SetActive(false);
		}

	}
}
