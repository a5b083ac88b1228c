/*
 * A destructible box: a bullet entering its trigger spawns a spark, is destroyed, and costs the
 * box health, and once health drops below zero the box explodes.
 */
using UnityEngine;

public class Boxes_script : MonoBehaviour
{

    public GameObject spark;
    public GameObject explosion;
    public float health;
    void Start()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.tag == "bullet")
        {
            Instantiate(spark, other.transform.position, other.transform.rotation);
            Destroy(other.gameObject);
            hit_box();
        }
    }
    public void hit_box()
    {
        GameObject.Find("AudioManager2").GetComponent<AudioSource>().Play();
        // Damage is read from the guns component on the object named "Buggy" at each hit, so
        // changes to it affect later hits; health of exactly zero leaves the box standing.
        health -= GameObject.Find("Buggy").GetComponent<guns>().dmg;
        if (health < 0)
        {
            explode();
        }
    }
    public void explode()
    {
        GameObject.Find("AudioManager").GetComponent<AudioSource>().Play();
        Instantiate(explosion, this.transform.position, this.transform.rotation);
        Destroy(this.gameObject);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
