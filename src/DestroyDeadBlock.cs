/*
 * Removes its object two seconds after it starts.
 */
using UnityEngine;

public class DestroyDeadBlock : MonoBehaviour
{
    void Start()
    {
        Destroy(this.gameObject , 2);
    }


}
