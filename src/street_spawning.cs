/*
 * Lays the street ahead one tile per next_spawn call. Each tile goes offset units further along z,
 * so with offset 144 the first call places a tile at z 144 and the second at 288. The tile reached
 * on the previous call is destroyed.
 */
using UnityEngine;

public class street_spawning : MonoBehaviour {
	public GameObject street_tile;
	private int n_spawned = 1;
	private int offset = 144;
	private GameObject current;
	// Use this for initialization
	void Start () {
		n_spawned = 1;
	}
	
	public void next_spawn(GameObject reached_tile){
		if(current!=null)
			Destroy(current);
		var street = Instantiate(street_tile, transform.position, transform.rotation);
		street.transform.parent = transform;
		street.transform.position = new Vector3(0,0,n_spawned*offset);
		n_spawned++;
		current = reached_tile;
	}
	void Update () {
		
	}
}
