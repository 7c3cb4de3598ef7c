using Engine;
using UnityEngine;

/// <summary>
/// Base of the C# panels. load() downloads the prefab named base_name, puts it under the
/// UGUIRootCanvas (root) and calls InitPanel once; every load then shows the panel, starts its
/// listeners and calls startUp with the load parameter. ClosePanel hides the panel and stops its
/// listeners; DestroyPanel also frees it, so the next load builds it again.
/// </summary>
public class BasePanel
{
    public string base_name;
    public GameObject base_self;
    public GameObject root;
    public bool m_exist = false;
    public bool isLoading = false;

    private object m_kParam;

    public void load(object param = null)
    {
        m_kParam = param;
        if (m_exist)
        {
            Open();
            return;
        }
        // A load while the prefab downloads only replaces the parameter startUp gets.
        if (isLoading)
        {
            return;
        }
        isLoading = true;
        ResourceManager.Instance.DownLoadBundle(URLConst.GetUI(base_name), OnLoaded, 500);
    }

    private void OnLoaded(object userData)
    {
        isLoading = false;
        root = GetRootCanvas();
        base_self = ResourceManager.GetGameObject(URLConst.GetUI(base_name), false);
        base_self.name = base_name;
        base_self.transform.SetParentExt(root.transform, false);
        m_exist = true;
        PanelManager.Instance.RegistPanel(base_name, this);
        InitPanel((RectTransform)base_self.transform);
        Open();
    }

    private void Open()
    {
        ShowPanel();
        StartListeners();
        startUp(m_kParam);
    }

    /// <summary>
    /// The scene's root canvas of the C# UI; made when the scene has none.
    /// </summary>
    public static GameObject GetRootCanvas()
    {
        GameObject canvas = GameObject.Find("UGUIRootCanvas");
        if (canvas == null)
        {
            canvas = new GameObject("UGUIRootCanvas", typeof(RectTransform), typeof(Canvas));
        }
        return canvas;
    }

    /// <summary>
    /// Called once, when the prefab is made: panels find their children here.
    /// </summary>
    public virtual void InitPanel(RectTransform uiSprite)
    {
    }

    /// <summary>
    /// Called on every load, after the panel is shown, with the load parameter.
    /// </summary>
    public virtual void startUp(object obj = null)
    {
    }

    public virtual void OnShow()
    {
    }

    public virtual void OnClose()
    {
    }

    /// <summary>
    /// Shows the panel on top of the others.
    /// </summary>
    public void ShowPanel()
    {
        base_self.SetActiveExt(true);
        base_self.transform.SetAsLastSibling();
        OnShow();
    }

    public void ClosePanel()
    {
        if (!m_exist || !base_self.activeSelf)
        {
            return;
        }
        base_self.SetActiveExt(false);
        RemoveListeners();
        OnClose();
    }

    public void DestroyPanel()
    {
        if (!m_exist)
        {
            return;
        }
        ClosePanel();
        Object.Destroy(base_self);
        base_self = null;
        m_exist = false;
    }

    /// <summary>
    /// PanelManager.CloseAllPanels closes every open panel through C2C_CLOSE_PANEL.
    /// </summary>
    public virtual void StartListeners()
    {
        GameDispatcher.AddEventListener(CSharpGameEvent.C2C_CLOSE_PANEL, ClosePanel);
    }

    public virtual void RemoveListeners()
    {
        GameDispatcher.RemoveEventListener(CSharpGameEvent.C2C_CLOSE_PANEL, ClosePanel);
    }
}
