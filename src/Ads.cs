/*
 * Component that only stores an inspector-set appKey string; Start is empty.
 */
using UnityEngine;

public class Ads : MonoBehaviour {
	public string appKey = string.Empty;
	void Start () {
	}
}
