/*
 * On Awake, collects the RectTransform of each direct child into a list and logs the object's own
 * rect width.
 */
using UnityEngine;
using System.Collections.Generic;

public class UGUIComponentAutoSize : MonoBehaviour {

	/************************************************************************************/
    // Field
    /************************************************************************************/
    private List<RectTransform> m_lChildList;
	// Use this for initialization
	void Awake () {
        m_lChildList = new List<RectTransform>();
        int childCount = gameObject.transform.childCount;
        for(int i = 0; i < childCount; ++i)
        {
            // The as cast stores null for any child whose transform is not a RectTransform.
            m_lChildList.Add(gameObject.transform.GetChild(i) as RectTransform);
        }

        Logger.Log((gameObject.transform as RectTransform).rect.width + "");
	}
}
