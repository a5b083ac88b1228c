using UnityEngine;

public class Spawner_script_hit : MonoBehaviour {
	/// <summary>
	/// Set by hit_trigger the first time the player passes this spawner; a second pass ends the
	/// game.
	/// </summary>
	public bool hit;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
