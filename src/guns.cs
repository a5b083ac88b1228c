/*
 * Fires projectiles on a timer, alternating between two muzzles, and sells fire-rate and damage
 * upgrades paid from the Game_Manager's coins. Start loads prices and stats from PlayerPrefs and
 * seeds defaults where a stored value is zero. Each upgrade spends coins, doubles its price and
 * saves coins, stat and price. Update refreshes the shop labels and counts down to the next shot.
 */
using UnityEngine;
using UnityEngine.UI;

public class guns : MonoBehaviour {
	public Transform gun1;
	public Transform gun2;
	public float fire_rate;
	public float dmg;
	public Text fr_txt;
	public Text dmg_txt;
	public Text fr_price;
	public Text dmg_price;
	public GameObject projectile;
	private float fire_count;
	private int price_fr = 100;
	private int price_dmg = 100;
	private int turn = 1;
	public Game_Manager GM;
	// Use this for initialization
	void Start () {
	// PlayerPrefs gives 0 for a key that was never saved, so zero is read as no saved value.
	if(PlayerPrefs.GetInt("price_fr")==0){
			PlayerPrefs.SetInt("price_fr",100);
			price_fr = 100;
		}else
			price_fr = PlayerPrefs.GetInt("price_fr");
		if(PlayerPrefs.GetInt("price_dmg")==0){
			PlayerPrefs.SetInt("price_dmg",100);
			price_dmg = 100;
		}else
			price_dmg = PlayerPrefs.GetInt("price_dmg");

		GM = GameObject.Find ("Game_Manager").GetComponent<Game_Manager>();
	if(PlayerPrefs.GetFloat("FR")==0){
			PlayerPrefs.SetFloat("FR",0.8f);
			fire_rate = PlayerPrefs.GetFloat("FR");
		}else
			fire_rate = PlayerPrefs.GetFloat("FR");
		fire_count=fire_rate;
		if(PlayerPrefs.GetFloat("DMG")==0){
			PlayerPrefs.SetFloat("DMG",15f);
			dmg = PlayerPrefs.GetFloat("DMG");
		}else
			dmg = PlayerPrefs.GetFloat("DMG");
	}
	public void upgrade_fr(){
		// fire_rate is the number of seconds between shots. Each purchase cuts it by 0.1, and the
		// prices run 100, 200, 400 and so on.
		if(fire_rate <= 0.2f) return;
		if(GM.coins >= price_fr){
			GM.coins-=price_fr;
			PlayerPrefs.SetInt("money",GM.coins);
			price_fr*=2;
			fire_rate-=0.1f;
			PlayerPrefs.SetFloat("FR",fire_rate);
			PlayerPrefs.SetInt("price_fr",price_fr);
		}
	}
	public void upgrade_dmg(){
		// Damage climbs from 15 in steps of 5, so seven purchases reach the cap of 50.
		if(dmg >= 50f) return;
		if(GM.coins >= price_dmg){
			GM.coins-=price_dmg;
			PlayerPrefs.SetInt("money",GM.coins);
			price_dmg*=2;
			dmg+=5;
			PlayerPrefs.SetFloat("DMG",dmg);
			PlayerPrefs.SetInt("price_dmg",price_dmg);
		}
	}
	// Update is called once per frame
	void Update () {
		fr_txt.text = ""+fire_rate;
		dmg_txt.text = ""+dmg;

		if(fire_rate <= 0.2f)
			fr_price.text = "MAX";
		else
			fr_price.text = "Upgrade "+price_fr;
		
		if(dmg >= 50f)
			dmg_price.text = "MAX";
		else
			dmg_price.text = "Upgrade "+price_dmg;

		// When the countdown reaches zero it resets to fire_rate and fires once, so a shot comes
		// about every fire_rate seconds.
		if(fire_count>0)
			fire_count-=Time.deltaTime;
		else{
			fire_count=fire_rate;
			shoot_gun();
		}
	}
	public void shoot_gun(){
		Transform s;
		if(turn==1){
			turn=2; s = gun1;
		}else{
			turn=1; s = gun2;
		}
		
		// The bullet takes this object's rotation, not the muzzle's.
		var bullet = Instantiate(projectile, s.transform.position, transform.rotation);
		bullet.transform.rotation = transform.rotation;
		GetComponent<AudioSource>().Play();
	}
}
