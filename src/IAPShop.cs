/*
 * Component whose Start and Update bodies are empty, so it adds no behaviour at runtime.
 */
using UnityEngine;

public class IAPShop : MonoBehaviour {

    void Start () {

    }

    void Update () {

    }
}
