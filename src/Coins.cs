using UnityEngine;

/// <summary>
/// Each coin pickup adds one to the stored Money balance.
/// </summary>
public class Coins : MonoBehaviour
{

    public GameObject CoinsDes;
    void OnTriggerEnter2D(Collider2D col)
    {
        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 1);
        Instantiate(CoinsDes, transform.position, Quaternion.identity);
        
        Destroy(this.gameObject);
    }

}
