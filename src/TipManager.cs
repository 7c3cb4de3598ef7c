/*
 * Shows a modal text tip on UITipCanvas under UGUIRootCanvas. The lazily built single instance
 * finds the mask, text and frame once, and a mask click hides the whole canvas.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 弹出提示的文字面板
/// </summary>
public class TipManager {

    private static TipManager m_TipManager;

    private GameObject root;

    private GameObject m_Mask;

    private GameObject m_Kuang;
    private Text m_Tip;

    private TipManager()
    {
        root = GameObject.Find("UGUIRootCanvas");
        root = root.transform.Find("UITipCanvas").gameObject;
        m_Mask = root.transform.Find("btnMask").gameObject;
        m_Tip = root.transform.Find("tip/info").GetComponent<Text>();
        m_Kuang = root.transform.Find("tip/kuang").gameObject;
        m_Mask.SetActiveExt(true);
        m_Mask.transform.GetComponent<Button>().onClick.AddListener(() =>
        {
            root.SetActiveExt(false);
        });
    }

    public static TipManager GetInstance()
    {
        if (m_TipManager == null)
        {
            m_TipManager = new TipManager();
        }

        return m_TipManager;
    }

    public void showTips(string info)
    {
        // "/space" becomes fully transparent text that still takes up room, and "/enter" becomes a
        // line break.
        string tip = info.Replace("/space", "<color=#00000000>xx</color>");
        tip = tip.Replace("/enter", "\n");

        m_Tip.text = tip;
        RectTransform rect = m_Kuang.GetComponent<RectTransform>();
        // The frame keeps its width and takes the text's preferred height plus 32.
        rect.sizeDelta = new Vector2(rect.rect.width, m_Tip.preferredHeight + 32);

        root.SetActiveExt(true);

    }


}
