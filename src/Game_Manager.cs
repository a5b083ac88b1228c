/*
 * Runs one play session. The score climbs each second of game time, coins persist under the
 * "money" key and the best score under "Score", and buttons toggle mute and pause, end or restart
 * the run, or forward to the branding object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game_Manager : MonoBehaviour {
public Branding_script BS;
	bool muted  = false;
	bool paused = false;
	public Image mute_btn_s;
	public Sprite muted_s;
	public Sprite unmuted_s;
	public GameObject pause_screen;
	public GameObject death_screen;
	public AudioSource AS;
	bool game_is_over = false;
	public int score;
	public Text current_score;
	public Text highscore;
	public Text money;
	public GameObject player;
	public float counter;
	public int coins;
		
	// Use this for initialization
	void Start () {
		// Starts from the coins saved at the end of earlier runs.
		coins = PlayerPrefs.GetInt ("money");
		money.text =	""+coins;
		game_is_over =false;
		AudioListener.volume = 1;
		BS = GameObject.Find("Branding_Manager").GetComponent<Branding_script>();
	
	}
	
public	void mute_btn()
	{

		if (muted) {
			muted =false;
			AudioListener.volume=1;
			mute_btn_s.sprite = unmuted_s;
		} else {
			muted =true;
			AudioListener.volume =0;
			mute_btn_s.sprite = muted_s;
				
		}
	}
	public void pause_btn()
	{
		if (paused) {
			paused =false;
			pause_screen.SetActive(false);
			// Pausing zeroes the global volume unless muted, and resuming restores it to 1 only if
			// not muted, so a muted game stays silent throughout.
			Time.timeScale =1;
			if(!muted)
				AudioListener.volume =1;
		}else{
			paused =true;
			pause_screen.SetActive(true);
			Time.timeScale =0;
			if(!muted)
				AudioListener.volume =0;
		}
	}
	public void game_over()
	{
		game_is_over = true;
		player.SetActive(false);
		// The best score is only overwritten when beaten, while coins are written every time, and
		// only here.
		if (score > PlayerPrefs.GetInt ("Score")) {
						PlayerPrefs.SetInt ("Score", score);
				}
		if (!muted) {
			AS.Play();
				}
		death_screen.SetActive (true);
		PlayerPrefs.SetInt ("money", coins);
	}
	public void add_coin()
	{
		// Each coin adds 5 to the in-memory total, which is saved only when game_over runs.
		coins += 5;
	}

	public void continue_btn()
	{
		pause_btn ();
	}
	public void retry_game()
	{
		// Time.timeScale is global and persists across scene loads, so it is reset before leaving
		// a game that may be paused.
		Time.timeScale =1;
			Application.LoadLevel ("Loading");
	}
	public	void menu_btn()
	{
		Time.timeScale =1;
			Application.LoadLevel ("Menu");
	}
	public void more_games()
	{
		BS.call_more_games ();
	}
	public void rate_btn()
	{
		BS.call_rating ();
	}
	public void facebook()
	{
		BS.call_facebook ();
	}
	public void twitter()
	{
		BS.call_twitter ();
	}
	// Update is called once per frame
	void Update () {
		money.text =	""+coins;
			
	
		current_score.text = 	""+score +" M";
		highscore.text = 	""+PlayerPrefs.GetInt("Score")+" M";
		if (!game_is_over) {
						// Uses scaled time, so the score stops while paused; for example, after 1
						// second of play it adds 1 and rearms the counter to 1.
						counter -= Time.deltaTime;
						if (counter <= 0) {
								score++;
								counter = 1;
						}
				}
	}
}
