/*
 * Pickup that adds one to the stored Money count, spawns CoinsDes and removes itself when
 * something enters its trigger.
 */
using UnityEngine;

public class Coins : MonoBehaviour
{

    public GameObject CoinsDes;
    bool taken;
    void OnTriggerEnter2D(Collider2D col)
    {
        // Destroy takes effect later, so this guard stops a second trigger from paying twice.
        if (taken) return;
        taken = true;
        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 1);
        Instantiate(CoinsDes, transform.position, Quaternion.identity);
        
        Destroy(this.gameObject);
    }

}
