using UnityEngine;

/// <summary>
/// Holds no state; Start and Update have empty bodies.
/// </summary>
public class EntityBloodPack : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
