/*
 * Pickup that spawns the Laser prefab at its position on the first trigger entry and removes
 * itself; taken stops a second spawn.
 */
using UnityEngine;

public class Lasers : MonoBehaviour {

    public GameObject Laser;
    bool taken;
    void OnTriggerEnter2D(Collider2D col)
    {
        if (taken) return;
        taken = true;
        Instantiate(Laser, transform.position, Quaternion.identity);
        Destroy(this.gameObject);
    }
}
