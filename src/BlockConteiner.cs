/*
 * Shows one block variant per container by hiding all of them, then showing a random one once
 * Score passes 20 and otherwise the first.
 */
using UnityEngine;

public class BlockConteiner : MonoBehaviour {

    public GameObject[] Block;

    // Use this for initialization
    void Start () {

        

        for (int i = 0; i < Block.Length; i++)
        {
            Block[i].SetActive(false);
        }

        if (BallsController.Score > 20)
        {
            // The upper bound is excluded, so the index stays inside the array.
            int a = Random.Range(0, Block.Length);
            Block[a].SetActive(true);
        }
        else
        {
            Block[0].SetActive(true);
        }

    }

}
