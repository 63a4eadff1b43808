/*
 * Gift that, on collision, plays the block sound, spawns des, adds 1 to 14 coins to the stored
 * Money, and removes itself.
 */
using UnityEngine;

public class Gifts : MonoBehaviour {

    public GameObject des;

    void OnCollisionEnter2D(Collision2D coll)
    {
        Camera.main.GetComponent<AudioPlaySound>().PlayBlockTuk();
        Instantiate(des, transform.position, Quaternion.identity);
        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + Random.Range(1,15));
        Destroy(this.gameObject);
    }
}
