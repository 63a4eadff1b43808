using UnityEngine;

public class Lasers : MonoBehaviour {

    /// <summary>
    /// Pickup that fires a Laser at its position and disappears.
    /// </summary>
    public GameObject Laser;
    void OnTriggerEnter2D(Collider2D col)
    {
        Instantiate(Laser, transform.position, Quaternion.identity);
        Destroy(this.gameObject);
    }
}
