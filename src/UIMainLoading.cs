using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The loading screen (prefab "UIMainLoading") that DefaultUI drives: a main title, a sub title
/// and a progress bar filled from 0 to 1.
/// </summary>
public class UIMainLoading : MonoBehaviour
{
    public delegate void ALERTCALL();

    public Text m_kMainTitle;
    public Text m_kSubTitle;
    public Image m_kBar;
    /// <summary>
    /// The kind of scene being loaded, as Lua sets it.
    /// </summary>
    public int m_iSceneType;

    public void Show(string mainTitle, string subTitle, float percent, int sceneType)
    {
        CancelInvoke("Hide");
        m_kMainTitle.text = mainTitle;
        m_kSubTitle.text = subTitle;
        m_kBar.fillAmount = percent;
        m_iSceneType = sceneType;
        gameObject.SetActiveExt(true);
        transform.SetAsLastSibling();
    }

    public void Close(float delay)
    {
        CancelInvoke("Hide");
        if (delay > 0f)
        {
            Invoke("Hide", delay);
        }
        else
        {
            Hide();
        }
    }

    private void Hide()
    {
        gameObject.SetActiveExt(false);
    }
}
