using UnityEngine;

public class SetParentTest : MonoBehaviour
{


	public SetParentTest()
	{

	}


	// Use this for initialization
	void Start ()
	{
		// Detaches this object to the scene root on start.
		transform.SetParent(null);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
