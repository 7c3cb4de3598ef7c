/*
 * Stretches the "root" child to the aim distance along local Z, then copies the main role's euler
 * rotation onto this object every frame.
 */
using UnityEngine;

public class MoveForLine : MonoBehaviour {

    private Transform root;
	// Use this for initialization
	void Start () {
        root = transform.Find("root");
        root.localScale = new Vector3(1, 1, AimConst.DISTANCE);
	}

    // Update is called once per frame
    void Update()
    {

        if (null != EntityMainRole.Instance && EntityMainRole.Instance.transform)
        {
            var dir = EntityMainRole.Instance.transform.eulerAngles;

            transform.eulerAngles = new Vector3(dir.x, dir.y, dir.z);
        }
    }
}
