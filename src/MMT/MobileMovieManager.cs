/*
 * Exposes the live component through the static Instance. While the component is enabled, a
 * coroutine issues plugin event 7 once per frame after rendering has finished.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace MMT
{
public class MobileMovieManager : MonoBehaviour {
	public static MobileMovieManager Instance = null;	

	// Use this for initialization
	void Awake() 
	{
		Instance = this;
	}
	
	void OnDestroy()
	{
		Instance = null;
	}

	void OnEnable() 
	{ 
		// Started and stopped by name, so OnDisable's StopCoroutine matches this call.
		StartCoroutine("DecodeCoroutine"); 
	}
    
	void OnDisable() 
	{ 
		StopCoroutine("DecodeCoroutine");  
	}
    
	IEnumerator DecodeCoroutine() 
	{
		while(true)
		{
			yield return new WaitForEndOfFrame();
			GL.IssuePluginEvent(7);
		}
	}
}
}
