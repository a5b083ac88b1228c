/*
 * Requests an ad and sends a "Level"/"starting" analytics event through the branding object, then
 * loads the "Game" scene five seconds later.
 */
using UnityEngine;
using System.Collections;

public class Loading_level : MonoBehaviour {
	public Branding_script BS;
	// Use this for initialization
	void Start () {
		BS = GameObject.Find ("Branding_Manager").GetComponent<Branding_script> ();
		BS.call_admob ();
		BS.call_analytics ("Level", "starting");
		StartCoroutine (loading(5));
	}
	IEnumerator loading(float secs)
	{
		yield return new WaitForSeconds(secs);
		Application.LoadLevel("Game");
	}	
}
