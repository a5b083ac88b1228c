using UnityEngine;

public class car_script : MonoBehaviour {
	public GameObject explosion;
	public GameObject spark;
	public float health = 100f;
	private float speed;
	private float actual;
	private bool exploded;
	// Use this for initialization
	void Start () {
		// Integer overload of Random.Range, so the target speed is 30 to 34 inclusive.
		speed = Random.Range(30,35);
	}
	
	// Update is called once per frame
	void Update () {
		// Speeds up by 2 units per second until it reaches the target speed, then stops
		// accelerating.
		if(actual<speed)
			actual+=Time.deltaTime*2f;
		transform.Translate(0f,0f,actual*Time.deltaTime);
	}
	void OnTriggerEnter(Collider other){
		// Colliding with another enemy destroys both; either car_script or Boxes_script may be on
		// it.
		if(other.transform.tag=="enemy"){
			if(other.GetComponent<car_script>())
				other.GetComponent<car_script>().explode();
			if(other.GetComponent<Boxes_script>())
				other.GetComponent<Boxes_script>().explode();
			explode();
		}
		// The bullet is consumed on contact, so each bullet damages at most one car.
		if(other.transform.tag=="bullet"){
			Instantiate(spark,other.transform.position,other.transform.rotation);
			Destroy(other.gameObject);
			hit_car();
		}
	}
	public void hit_car(){
		GameObject.Find ("AudioManager2").GetComponent<AudioSource>().Play();
		// Damage is read from the Buggy's guns each hit, so upgrades apply to cars already on the
		// road.
		health-=GameObject.Find("Buggy").GetComponent<guns>().dmg;
		// Strictly below zero: with 15 damage a 100 health car needs 7 hits, not 6.
		if(health<0f)
			explode();
	}
	public void explode(){
		// Both cars of a crash get the trigger before either is gone, so a car explodes only once.
		if(exploded)
			return;
		exploded=true;
		GameObject.Find ("AudioManager").GetComponent<AudioSource>().Play();
		Instantiate(explosion,transform.position,transform.rotation);
		Destroy(gameObject);
	}
}
