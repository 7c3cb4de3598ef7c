/*
 * Shows a guide screen that leaves either when the skip button is clicked or when a GlobalTimer
 * fires after 10000u. Both paths clear the timer and call intoGame. intoGame closes the panel and,
 * only when the static is_first flag is set, asks loginModel to enter with the role's name.
 * InitPanel wires the skip button, and startUp starts the timer each time the panel opens.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 引导界面
/// </summary>
public class GuidePanel : BasePanel
{
    private UnityEngine.UI.Button m_clip; //跳过
    private int m_Timer;
    public static bool is_first;//判断是否第一次进入

    private static GuidePanel instance = null;
    public GuidePanel()
    {
        base_name = PanelConst.GUIDE_PANEL;
    }
    public static GuidePanel Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GuidePanel();
            }
            return instance;
        }
    }
    public override void InitPanel(RectTransform uiSprite)
    {
        m_clip = ((Transform)uiSprite).Find("btnJump").GetComponent<Button>();
        SpriteManager.GetInstance().SetCachedImage(m_clip.transform.Find("normal").GetComponent<Image>(), "jump", false);
        addClick();
    }

    public override void startUp(object obj = null)
    {
        base.startUp(obj);
        // The timer id is kept in m_Timer so that either exit path can cancel it.
        m_Timer = SingletonMonoBehaviour<GlobalTimer>.GetInstance().AddTimer(10000u, () =>
        {
            SingletonMonoBehaviour<GlobalTimer>.GetInstance().ClearTimer(m_Timer);
            intoGame();
        });
    }

    private void addClick()
    {
        m_clip.onClick.AddListener(() =>
        {
            // Clearing the timer before leaving stops it from firing later and running intoGame a
            // second time.
            SingletonMonoBehaviour<GlobalTimer>.GetInstance().ClearTimer(m_Timer);
            intoGame();
        });
    }

    private void intoGame()
    {
        ClosePanel();
        // is_first is static and is not set in this class. When it is false, the panel only
        // closes.
        if (is_first)
        {
            DataEntry.loginModel.TryEnterFFA(DataEntry.roleModel.Name);
        }
    }
}
