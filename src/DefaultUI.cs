/*
 * Everything is static: each setter stores its value and calls Refresh, which does nothing until
 * ShowLoading has set m_bShow. The first Refresh with no view starts one bundle download. OnLoaded
 * then builds the view and calls Refresh again, so titles and progress set while it loaded are not
 * lost. CloseLoading clears m_bShow, so later setters only store values until the next
 * ShowLoading.
 */
using Engine;
using UnityEngine;

/// <summary>
/// The loading screen and alert used before the Lua UI: keeps the titles and progress and shows
/// them in the UIMainLoading view, downloaded on the first ShowLoading. ShowAlert uses the
/// AlertManager box.
/// </summary>
public class DefaultUI
{
    private const string LOADING_PANEL = "UIMainLoading";

    private static string m_strMainTitle = string.Empty;
    private static string m_strSubTitle = string.Empty;
    private static float m_fPercent = 0f;
    private static int m_iSceneType = 0;
    /// <summary>
    /// Gate for Refresh. When false, changes are kept but not drawn.
    /// </summary>
    private static bool m_bShow = false;
    /// <summary>
    /// True while the bundle download is pending, so repeated Refresh calls start no second
    /// download.
    /// </summary>
    private static bool m_bLoading = false;
    private static UIMainLoading m_kView;

    public static string mainTitle
    {
        get { return m_strMainTitle; }
        set { m_strMainTitle = value; Refresh(); }
    }

    public static string subTitle
    {
        get { return m_strSubTitle; }
        set { m_strSubTitle = value; Refresh(); }
    }

    public static void ShowLoading()
    {
        m_bShow = true;
        Refresh();
    }

    public static void ShowLoading(string title, string sub, float percent)
    {
        m_strMainTitle = title;
        m_strSubTitle = sub;
        m_fPercent = percent;
        ShowLoading();
    }

    public static void SetLoadingPercent(float percent = 0f)
    {
        m_fPercent = percent;
        Refresh();
    }

    public static void SetSubTitle(string str, float percent)
    {
        m_strSubTitle = str;
        m_fPercent = percent;
        Refresh();
    }

    public static void SetLoadingSceneType(int type)
    {
        m_iSceneType = type;
        Refresh();
    }

    public static void CloseLoading(float delay = 0f)
    {
        // Cleared before the close. If the bundle is still loading, OnLoaded's Refresh then
        // returns early and the view stays inactive.
        m_bShow = false;
        if (m_kView != null)
        {
            m_kView.Close(delay);
        }
    }

    /// <summary>
    /// Clears the titles, progress and scene type.
    /// </summary>
    public static void Reset()
    {
        m_strMainTitle = string.Empty;
        m_strSubTitle = string.Empty;
        m_fPercent = 0f;
        m_iSceneType = 0;
        Refresh();
    }

    public static void ShowAlert(string msg, UIMainLoading.ALERTCALL ok, UIMainLoading.ALERTCALL cancel)
    {
        // Both callbacks are wrapped, so a null ok or cancel is simply skipped when the alert
        // answers.
        AlertManager.GetInstance().showAlert(msg, (object obj) =>
        {
            if (ok != null)
            {
                ok();
            }
        }, (object obj) =>
        {
            if (cancel != null)
            {
                cancel();
            }
        });
    }

    private static void Refresh()
    {
        if (!m_bShow)
        {
            return;
        }
        // Once the view exists, every Refresh pushes all four stored values at once.
        if (m_kView != null)
        {
            m_kView.Show(m_strMainTitle, m_strSubTitle, m_fPercent, m_iSceneType);
        }
        else if (!m_bLoading)
        {
            m_bLoading = true;
            ResourceManager.Instance.DownLoadBundle(URLConst.GetUI(LOADING_PANEL), OnLoaded, 500);
        }
    }

    private static void OnLoaded(object userData)
    {
        m_bLoading = false;
        // The bundle has finished downloading, so the panel is taken from ResourceManager by the
        // same URL that was requested.
        GameObject go = ResourceManager.GetGameObject(URLConst.GetUI(LOADING_PANEL), false);
        go.name = LOADING_PANEL;
        go.transform.SetParentExt(BasePanel.GetRootCanvas().transform, false);
        m_kView = go.GetComponent<UIMainLoading>();
        // Parented under the root canvas and left inactive. Refresh then shows it only if
        // ShowLoading is still in effect.
        go.SetActiveExt(false);
        Refresh();
    }
}
