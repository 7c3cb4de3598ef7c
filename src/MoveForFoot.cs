using UnityEngine;

public class MoveForFoot: MonoBehaviour {


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        if (null != EntityMainRole.Instance)
        {
            if(null != EntityMainRole.Instance.transform)
            {
                Vector3 rot = EntityMainRole.Instance.transform.eulerAngles;
                // Copies only the main character's rotation, every frame. Position is left alone.
                transform.eulerAngles = new Vector3(rot.x, rot.y, rot.z);
            }
        } 
	}
}
