using Engine;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Modal confirm box (prefab "UGUIAlert", drawn over the root canvas): a text, an icon for notices,
/// and OK and cancel buttons. Each button closes the box, then calls its callback with its
/// parameter. The prefab is downloaded on first use; a box asked for meanwhile shows when it
/// arrives.
/// </summary>
public class AlertManager
{
    public delegate void ALERT_CALLBACK(object obj);

    private const string ALERT_PANEL = "UGUIAlert";

    private static AlertManager m_kInstance;

    private GameObject m_kRoot;
    private Text m_kText;
    private Image m_kIcon;
    private Button m_kOk;
    private Button m_kCancel;
    private bool m_bLoading = false;
    private bool m_bShow = false;

    private string m_strText;
    private string m_strIcon;
    private string m_strOk;
    private string m_strCancel;
    private bool m_bHasCancel;
    private ALERT_CALLBACK m_kOnOk;
    private ALERT_CALLBACK m_kOnCancel;
    private object m_kOkParam;
    private object m_kCancelParam;

    public static AlertManager GetInstance()
    {
        if (m_kInstance == null)
        {
            m_kInstance = new AlertManager();
        }
        return m_kInstance;
    }

    /// <summary>
    /// type is the box's style; every caller uses 0, the text with both buttons.
    /// </summary>
    public void showAlert(string text, ALERT_CALLBACK onOk, ALERT_CALLBACK onCancel, object okParam = null, object cancelParam = null,
        int type = 0, string okText = "确定", string cancelText = "取消")
    {
        m_strText = text;
        m_strIcon = null;
        m_strOk = okText;
        m_strCancel = cancelText;
        m_bHasCancel = true;
        m_kOnOk = onOk;
        m_kOnCancel = onCancel;
        m_kOkParam = okParam;
        m_kCancelParam = cancelParam;
        Show();
    }

    /// <summary>
    /// A notice with the role head (type 0) or skill (type 1) icon named icon, and only OK.
    /// </summary>
    public void showAlertCharater(string icon, string text, int type)
    {
        m_strText = text;
        m_strIcon = icon;
        m_strOk = "确定";
        m_bHasCancel = false;
        m_kOnOk = null;
        m_kOnCancel = null;
        Show();
    }

    public void close()
    {
        m_bShow = false;
        if (m_kRoot != null)
        {
            m_kRoot.SetActiveExt(false);
        }
    }

    private void Show()
    {
        m_bShow = true;
        if (m_kRoot != null)
        {
            Refresh();
        }
        else if (!m_bLoading)
        {
            m_bLoading = true;
            ResourceManager.Instance.DownLoadBundle(URLConst.GetUI(ALERT_PANEL), OnLoaded, 500);
        }
    }

    private void OnLoaded(object userData)
    {
        m_bLoading = false;
        m_kRoot = ResourceManager.GetGameObject(URLConst.GetUI(ALERT_PANEL), false);
        m_kRoot.name = ALERT_PANEL;
        m_kRoot.transform.SetParentExt(BasePanel.GetRootCanvas().transform, false);
        m_kText = m_kRoot.transform.Find("text").GetComponent<Text>();
        m_kIcon = m_kRoot.transform.Find("icon").GetComponent<Image>();
        m_kOk = m_kRoot.transform.Find("btnOk").GetComponent<Button>();
        m_kCancel = m_kRoot.transform.Find("btnCancel").GetComponent<Button>();
        m_kOk.onClick.AddListener(OnOk);
        m_kCancel.onClick.AddListener(OnCancel);
        if (m_bShow)
        {
            Refresh();
        }
        else
        {
            m_kRoot.SetActiveExt(false);
        }
    }

    private void Refresh()
    {
        m_kText.text = m_strText;
        m_kIcon.gameObject.SetActiveExt(m_strIcon != null);
        if (m_strIcon != null)
        {
            SpriteManager.GetInstance().SetCachedImage(m_kIcon, m_strIcon);
        }
        m_kOk.transform.Find("Text").GetComponent<Text>().text = m_strOk;
        m_kCancel.transform.Find("Text").GetComponent<Text>().text = m_strCancel;
        m_kCancel.gameObject.SetActiveExt(m_bHasCancel);
        m_kRoot.SetActiveExt(true);
        m_kRoot.transform.SetAsLastSibling();
    }

    private void OnOk()
    {
        ALERT_CALLBACK callback = m_kOnOk;
        close();
        if (callback != null)
        {
            callback(m_kOkParam);
        }
    }

    private void OnCancel()
    {
        ALERT_CALLBACK callback = m_kOnCancel;
        close();
        if (callback != null)
        {
            callback(m_kCancelParam);
        }
    }
}
