/*
 * Handles what the trigger touches: the first touch of a Spawner spawns the next street tile and
 * flags it, a repeat touch or an enemy ends the game, and coins are counted and destroyed.
 */
using UnityEngine;

public class hit_trigger : MonoBehaviour {
	public street_spawning ss;
	public Game_Manager GM;
	void OnTriggerEnter(Collider other) {
		if(other.transform.name == "Spawner" && !other.GetComponent<Spawner_script_hit>().hit){
			ss.next_spawn(other.transform.parent.gameObject);
			other.GetComponent<Spawner_script_hit>().hit=true;
		}else if(other.transform.name == "Spawner" && other.GetComponent<Spawner_script_hit>().hit){
			GM.game_over();

		}
		if(other.transform.tag == "enemy")
			GM.game_over();
		if(other.transform.tag == "coin") {
			GM.add_coin();
			Destroy(other.gameObject);
		}
	}
}
