/*
 * Main menu: shows the saved best score with an " M" suffix, starts the game by loading the
 * "Loading" scene, quits, and passes link buttons to the branding object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu_Script : MonoBehaviour {

	public Text highscore;
	public Branding_script BS;
	void Start () {
		// Reads the same "Score" key that Game_Manager writes at game over.
		highscore.text = 	""+PlayerPrefs.GetInt("Score")+" M";
		BS = GameObject.Find ("Branding_Manager").GetComponent<Branding_script>();
		if (BS == null) {
			Debug.Log("Not found");
		}
	}
	public void start_game()
	{
		Application.LoadLevel("Loading");
	}
	public void more_games()
	{
		BS.call_more_games ();
	}
	public void rate_game()
	{
		BS.call_rating ();
	}
	public void facebook()
    {
        BS.call_facebook();
    }
    public void twitter()
    {
        BS.call_twitter();
    }
	
	public void quit_btn()
	{
		 				Application.Quit();
	}
	// Update is called once per frame
	void Update () {
	
	}
}
