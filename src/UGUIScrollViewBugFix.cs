using UnityEngine;
using UnityEngine.UI;

public class UGUIScrollViewBugFix : MonoBehaviour {

    private CanvasRenderer m_canvasRenderer;
    private ScrollRect m_scrollRect;
	// Use this for initialization
	void Start () {
        m_canvasRenderer = GetComponent<CanvasRenderer>();
        m_scrollRect = GetComponent<ScrollRect>();
        // Needs a ScrollRect on the same object, otherwise Start throws. bugFix then runs on every
        // scroll change.
        m_scrollRect.onValueChanged.AddListener(bugFix);
	}
	
	// Update is called once per frame
	void Update () {
     
	}

    private void bugFix(Vector2 vec2)
    {
    }
}
