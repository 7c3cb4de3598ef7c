/*
 * Collects GameObjects passed to Add; Destroy deactivates and destroys each one, removes this
 * component and empties the list. Awake builds the list, so Add needs Awake first.
 */
using UnityEngine;
using System.Collections.Generic;

public class BindNodeList : MonoBehaviour {

    public List<GameObject> list;
	
	void Awake () {
        list = new List<GameObject>();
	}
	
	public void Add (GameObject go)
    {
        list.Add(go);
	}

    public void Destroy()
    {
        foreach (GameObject go in list)
        {
			go.SetActive(false);
            Destroy(go);
        }
        Destroy(this);
        list.Clear();
    }
}
