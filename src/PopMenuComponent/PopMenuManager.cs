/*
 * Drives one pop-up menu with up to 12 toggle entries. InitPanel finds the panel's parts by fixed
 * paths, wires each toggle to its own handler, records base heights and hides everything.
 * ShowMenuWithButton fills each slot's text, callback and parameter, then calls OpenView, which
 * shows the first entries, sizes the frame and scales the panel open with DOTween. Turning a
 * toggle on runs that slot's callback once and tweens the panel shut; OnTweenOutComplete then
 * hides the entries, unchecks the toggles and clears m_bIsOpen. InitPanel must run before any show
 * call.
 */
using UnityEngine;
using UnityEngine.UI;
using PopMenuComponent;
using DG.Tweening;

namespace PopMenuComponent
{
    /// <summary>
    /// References found by InitPanel, plus per-slot arrays of length NUM that share one index with
    /// toggleMenu.
    /// </summary>
    public struct PopMenuWithButton
    {
        public RectTransform menuPanel;             //父物体
        public RectTransform bgTrans;               //弹出菜单的改变框
        public RectTransform tabMenu;               //弹出菜单最外框
        public RectTransform itemList;              //弹出菜单中间框
        public GameObject grid;                     //grid
        public GameObject normal;
        public Text[] txtMenu;                      //菜单text
        public Toggle[] toggleMenu;                 //1到12号菜单
        public PopMenuManager.MENU_CALLBACK[] menuCallback;   //菜单回掉方法
        public object[] menuParam;                            //菜单参数
        public ScrollRect scrollView;               //scrollview
    }
}

public class PopMenuManager
{

    public delegate void MENU_CALLBACK(object param = null);    //菜单回掉
    /// <summary>
    /// The first instance constructed; later constructions never replace it.
    /// </summary>
    private static PopMenuManager m_kInstance;                  //实例
    private Camera m_camCamera;                                 //相机
    private PopMenuWithButton m_kMenuWithButton;
    private GameObject m_kPopMenuPanel;
    /// <summary>
    /// These three heights are read once in InitPanel and used as per-row units when OpenView
    /// resizes the frame.
    /// </summary>
    private float m_fTabMenuBaseHeight;
    private float m_fListBaseHeight;
    private float m_fBgHeight;

    /// <summary>
    /// The arrays, the Grid lookup by child names "0" to "11" and the twelve handlers all assume
    /// exactly this many slots.
    /// </summary>
    private const int NUM = 12;
    /// <summary>
    /// Set true as soon as the opening tween starts; cleared only when the closing tween completes
    /// or ClosePanel runs.
    /// </summary>
    private bool m_bIsOpen;

    /// <summary>
    /// 构造方法
    /// </summary>
    public PopMenuManager()
    {
        // Only the first construction registers itself; a later new still returns a separate,
        // unregistered object.
        if (m_kInstance == null)
            m_kInstance = this;
        else
            return;
    }

    /// <summary>
    /// 单例
    /// </summary>
    public static PopMenuManager GetInstance()
    {
        if (m_kInstance == null)
        {
            // The constructor stores itself in m_kInstance, so the discarded result is still what
            // gets returned.
            new PopMenuManager();
        }
        return m_kInstance;
    }

    /// <summary>
    /// 初始化Panel
    /// </summary>
    public void InitPanel(GameObject menuPanel)
    {
        // Expects a sibling named "UICanvasCamera" under the panel's parent; Find returns null if
        // it is missing, and the chained call then throws.
        m_camCamera = menuPanel.transform.parent.Find("UICanvasCamera").gameObject.GetComponent<Camera>();
        m_kMenuWithButton = new PopMenuWithButton();
        m_kPopMenuPanel = menuPanel;

        m_kMenuWithButton.toggleMenu = new Toggle[NUM];
        m_kMenuWithButton.txtMenu = new Text[NUM];
        m_kMenuWithButton.menuCallback = new MENU_CALLBACK[NUM];
        m_kMenuWithButton.menuParam = new object[NUM];

        GameObject.DontDestroyOnLoad(m_kPopMenuPanel);
        m_kMenuWithButton.menuPanel = menuPanel.GetComponent<RectTransform>();
        m_kMenuWithButton.grid = menuPanel.transform.Find("ToggleGroup_tabMenu/ItemList/Grid").gameObject;
        m_kMenuWithButton.itemList = menuPanel.transform.Find("ToggleGroup_tabMenu/ItemList").GetComponent<RectTransform>();
        m_kMenuWithButton.tabMenu = menuPanel.transform.Find("ToggleGroup_tabMenu").GetComponent<RectTransform>();
        m_kMenuWithButton.bgTrans = menuPanel.transform.Find("ScaleImage_yuanjiao/normal").GetComponent<RectTransform>();
        m_kMenuWithButton.scrollView = menuPanel.transform.Find("ToggleGroup_tabMenu/ItemList").GetComponent<ScrollRect>();
        // Slot i expects a Grid child named i, with its label at "i/checkmark/label/normal".
        for (int i = 0; i < NUM; i++)
        {
            m_kMenuWithButton.toggleMenu[i] = m_kMenuWithButton.grid.transform.Find(i.ToString()).GetComponent<Toggle>();
            m_kMenuWithButton.txtMenu[i] = m_kMenuWithButton.grid.transform.Find(i.ToString() + "/checkmark/label/normal").GetComponent<Text>();
        }
        // Each slot gets its own handler, since each handler is bound to one fixed index;
        // onValueChanged passes the toggle's new isOn value.
        m_kMenuWithButton.toggleMenu[0].onValueChanged.AddListener(OnMenu1CallBack);
        m_kMenuWithButton.toggleMenu[1].onValueChanged.AddListener(OnMenu2CallBack);
        m_kMenuWithButton.toggleMenu[2].onValueChanged.AddListener(OnMenu3CallBack);
        m_kMenuWithButton.toggleMenu[3].onValueChanged.AddListener(OnMenu4CallBack);
        m_kMenuWithButton.toggleMenu[4].onValueChanged.AddListener(OnMenu5CallBack);
        m_kMenuWithButton.toggleMenu[5].onValueChanged.AddListener(OnMenu6CallBack);
        m_kMenuWithButton.toggleMenu[6].onValueChanged.AddListener(OnMenu7CallBack);
        m_kMenuWithButton.toggleMenu[7].onValueChanged.AddListener(OnMenu8CallBack);
        m_kMenuWithButton.toggleMenu[8].onValueChanged.AddListener(OnMenu9CallBack);
        m_kMenuWithButton.toggleMenu[9].onValueChanged.AddListener(OnMenu10CallBack);
        m_kMenuWithButton.toggleMenu[10].onValueChanged.AddListener(OnMenu11CallBack);
        m_kMenuWithButton.toggleMenu[11].onValueChanged.AddListener(OnMenu12CallBack);

        m_kMenuWithButton.menuPanel.gameObject.SetActiveExt(false);
        // A Y scale of 0 keeps the panel collapsed, so the opening tween grows it from nothing.
        m_kMenuWithButton.menuPanel.localScale = new Vector3(1, 0, 1);
        // Read before OpenView has resized anything. A later InitPanel call would record the
        // resized heights instead.
        m_fTabMenuBaseHeight = m_kMenuWithButton.tabMenu.rect.height;
        m_fListBaseHeight = m_kMenuWithButton.itemList.rect.height;
        m_fBgHeight = m_kMenuWithButton.bgTrans.rect.height;

        // Hides every Grid child, not just the first NUM.
        for ( int i = 0; i < m_kMenuWithButton.grid.transform.childCount; i++ )
        {
            m_kMenuWithButton.grid.transform.GetChild(i).gameObject.SetActiveExt(false);
        }
        m_bIsOpen = false;
    }

    /// <summary>
    /// 显示菜单
    /// </summary>
    public void ShowMenuWithButton(Vector3 menuPos, string[] menuText, MENU_CALLBACK[] menuCallBack = null, object[] menuParam = null)
    {
        for (int i = 0; i < menuText.Length; i++)
        {
            m_kMenuWithButton.txtMenu[i].text = menuText[i];
            m_kMenuWithButton.menuCallback[i] = menuCallBack != null && i < menuCallBack.Length ? menuCallBack[i] : null;
            m_kMenuWithButton.menuParam[i] = menuParam != null && i < menuParam.Length ? menuParam[i] : null;
        }
        OpenView(menuText.Length, menuPos);
    }

    /// <summary>
    /// 打开菜单
    /// </summary>
    private void OpenView(int num, Vector3 menuPos)
    {
        // If the menu is already open, this call closes it instead, after its slots have already
        // been overwritten.
        if (!m_bIsOpen)
        {
            for ( int i = 0; i < num; i++ )
            {
                m_kMenuWithButton.grid.transform.GetChild(i).gameObject.SetActiveExt(true);
            }
            m_kMenuWithButton.menuPanel.localPosition = menuPos;

            // Example with base heights bg 40, tab 30, list 30. With 7 entries, scrolling is on
            // and num is capped at 5: bg = 5*40-25 = 175, tab = list = (30+1)*5 = 155. With 3
            // entries: no scrolling, bg = 120, tab = list = (30+2)*3 = 96. With 1 entry, neither
            // branch runs, so the previous sizes and scroll setting stay.
            if ( num > 3 )
            {
                m_kMenuWithButton.scrollView.vertical = true;
                if ( num > 5 )
                    num = 5;
                m_kMenuWithButton.bgTrans.sizeDelta = new Vector2(176, num * m_fBgHeight - 25);
                m_kMenuWithButton.tabMenu.sizeDelta = new Vector2(151, (m_fTabMenuBaseHeight + 1 )* num);
                m_kMenuWithButton.itemList.sizeDelta = new Vector2(151, (m_fListBaseHeight + 1 )* num);
            }
            else if ( num >= 2 )
            {
                m_kMenuWithButton.scrollView.vertical = false;
                m_kMenuWithButton.bgTrans.sizeDelta = new Vector2(176, num * m_fBgHeight );
                m_kMenuWithButton.tabMenu.sizeDelta = new Vector2(151, (m_fTabMenuBaseHeight + 2) * num);
                m_kMenuWithButton.itemList.sizeDelta = new Vector2(151, (m_fListBaseHeight + 2) * num);
            }
            PopMenuAnimate(m_kMenuWithButton.menuPanel);
        }
        else
        {
            AlertTweenOut();
        }
    }

    /// <summary>
    /// Acts only when a toggle turns on, so the isOn=false resets in OnTweenOutComplete are
    /// ignored. The slot's callback gets its parameter and is then cleared, so it fires at most
    /// once per ShowMenuWithButton. The menu closes even when the slot had no callback. The other
    /// eleven handlers follow the same pattern for their own index.
    /// </summary>
    private void OnMenu1CallBack(bool param)
    {
        if(param)
        {
            if (m_kMenuWithButton.menuCallback[0] != null)
            {
                m_kMenuWithButton.menuCallback[0](m_kMenuWithButton.menuParam[0]);
                m_kMenuWithButton.menuCallback[0] = null;
            }
                AlertTweenOut();
        }
    }

    private void OnMenu2CallBack(bool param)
    {
        if(param)
        {
            if (m_kMenuWithButton.menuCallback[1] != null)
            {
                m_kMenuWithButton.menuCallback[1](m_kMenuWithButton.menuParam[1]);
                m_kMenuWithButton.menuCallback[1] = null;
            }
                AlertTweenOut();
        }
    }

    private void OnMenu3CallBack(bool param)
    {
        if(param)
        {
            if (m_kMenuWithButton.menuCallback[2] != null)
            {
                m_kMenuWithButton.menuCallback[2](m_kMenuWithButton.menuParam[2]);
                m_kMenuWithButton.menuCallback[2] = null;
            }
                AlertTweenOut();
        }
    }

    private void OnMenu4CallBack(bool param)
    {
        if(param)
        {
            if (m_kMenuWithButton.menuCallback[3] != null)
            {
                m_kMenuWithButton.menuCallback[3](m_kMenuWithButton.menuParam[3]);
                m_kMenuWithButton.menuCallback[3] = null;
            }
                AlertTweenOut();
        }
    }

    private void OnMenu5CallBack(bool param)
    {
        if (param)
        {
            if (m_kMenuWithButton.menuCallback[4] != null)
            {
                m_kMenuWithButton.menuCallback[4](m_kMenuWithButton.menuParam[4]);
                m_kMenuWithButton.menuCallback[4] = null;
            }
                AlertTweenOut();
        }
    }

    private void OnMenu6CallBack(bool param)
    {
        if(param)
        {
            if (m_kMenuWithButton.menuCallback[5] != null)
            {
                m_kMenuWithButton.menuCallback[5](m_kMenuWithButton.menuParam[5]);
                m_kMenuWithButton.menuCallback[5] = null;
            }
                AlertTweenOut();
        }
    }

    private void OnMenu7CallBack(bool param)
    {
        if(param)
        {
            if (m_kMenuWithButton.menuCallback[6] != null)
            {
                m_kMenuWithButton.menuCallback[6](m_kMenuWithButton.menuParam[6]);
                m_kMenuWithButton.menuCallback[6] = null;
            }
                AlertTweenOut();
        }
    }

    private void OnMenu8CallBack(bool param)
    {
        if(param)
        {
            if (m_kMenuWithButton.menuCallback[7] != null)
            {
                m_kMenuWithButton.menuCallback[7](m_kMenuWithButton.menuParam[7]);
                m_kMenuWithButton.menuCallback[7] = null;
            }
                AlertTweenOut();
        }
    }

    private void OnMenu9CallBack(bool param)
    {
        if(param)
        {
            if (m_kMenuWithButton.menuCallback[8] != null)
            {
                m_kMenuWithButton.menuCallback[8](m_kMenuWithButton.menuParam[8]);
                m_kMenuWithButton.menuCallback[8] = null;
            }
                AlertTweenOut();
        }
    }

    private void OnMenu10CallBack(bool param)
    {
        if(param)
        {
            if (m_kMenuWithButton.menuCallback[9] != null)
            {
                m_kMenuWithButton.menuCallback[9](m_kMenuWithButton.menuParam[9]);
                m_kMenuWithButton.menuCallback[9] = null;
            }
                AlertTweenOut();
        }
    }

    private void OnMenu11CallBack(bool param)
    {
        if(param)
        {
            if (m_kMenuWithButton.menuCallback[10] != null)
            {
                m_kMenuWithButton.menuCallback[10](m_kMenuWithButton.menuParam[10]);
                m_kMenuWithButton.menuCallback[10] = null;
            }
            AlertTweenOut();
        }
    }

    private void OnMenu12CallBack(bool param)
    {
        if (param)
        {
            if (m_kMenuWithButton.menuCallback[11] != null)
            {
                m_kMenuWithButton.menuCallback[11](m_kMenuWithButton.menuParam[11]);
                m_kMenuWithButton.menuCallback[11] = null;
            }
            AlertTweenOut();
        }
    }

    /// <summary>
    /// Makes the panel active and grows localScale.y to 1 over 0.2 s, linearly; SetUpdate(true)
    /// keeps the tween independent of Time.timeScale. m_bIsOpen flips immediately, so a show call
    /// during the opening tween closes the menu instead.
    /// </summary>
    private void PopMenuAnimate(RectTransform targetTrans)
    {
        m_kMenuWithButton.menuPanel.gameObject.SetActiveExt(true);
        var tween = targetTrans.DOScaleY(1, 0.2f).SetUpdate(true).SetEase(Ease.Linear);
        m_bIsOpen = true;
    }

    private void AlertTweenOut()
    {
        // Shrinks Y to 0 over 0.2 s, also independent of timeScale, and does the cleanup in the
        // completion callback. m_bIsOpen stays true until then, so a show call made mid-close
        // starts another close.
        var tween =  m_kMenuWithButton.menuPanel.DOScaleY(0, 0.2f).SetUpdate(true).OnComplete(OnTweenOutComplete);
    }

    /// <summary>
    /// Unchecking every toggle makes the next click register as a change to on; the resulting false
    /// events are ignored by the handlers.
    /// </summary>
    private void OnTweenOutComplete()
    {
        m_kMenuWithButton.menuPanel.gameObject.SetActiveExt(false);
        for ( int i = 0; i < m_kMenuWithButton.grid.transform.childCount; i++ )
        {
            m_kMenuWithButton.grid.transform.GetChild(i).gameObject.SetActiveExt(false);
        }
        for ( int i = 0; i < NUM; i++ )
        {
            m_kMenuWithButton.toggleMenu[i].isOn = false;
        }
        m_bIsOpen = false;
    }

    /// <summary>
    /// Collapses instantly, without a tween. The panel stays active, and the entries, toggle states
    /// and callbacks are left as they were.
    /// </summary>
    public void ClosePanel()
    {
        m_kMenuWithButton.menuPanel.localScale = new Vector3(1, 0, 1);
        m_bIsOpen = false;
    }
}
