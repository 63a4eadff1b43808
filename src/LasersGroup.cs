/*
 * Hides every laser variant in the group and shows one picked at random; the int Random.Range
 * never returns Laser.Length.
 */
using UnityEngine;

public class LasersGroup : MonoBehaviour {

    public GameObject[] Laser;
    // Use this for initialization
    void Start () {
        for (int i = 0; i < Laser.Length; i++)
        {
            Laser[i].SetActive(false);
        }

        int a = Random.Range(0, Laser.Length);
        Laser[a].SetActive(true);

    }
}
