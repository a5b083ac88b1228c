/*
 * Waits three seconds after starting, then loads the "Menu" scene.
 */
using UnityEngine;
using System.Collections;

public class Loading_game_scene : MonoBehaviour {

	// Use this for initialization
	void Start () {
	StartCoroutine(loading(3));
	}
	IEnumerator loading(float secs)
	{
		yield return new WaitForSeconds(secs);
		Application.LoadLevel("Menu");
	}
}
