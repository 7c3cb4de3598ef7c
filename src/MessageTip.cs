/*
 * Shows pulsing mail, friend and private-chat notification buttons under a root and keeps them in
 * step with the flags on DataEntry.messageTipModel. Init must run first: it caches the buttons and
 * their tip children, assigns sprites, wires the mail and friend clicks, hooks a per-frame update
 * and starts with all buttons hidden. Each frame the update fades the buttons' alpha up and down
 * and decides whether the private-chat button pulses. The Show and Hide methods write the flags
 * and toggle buttons. SetActive re-applies the flags after toggling the root. A click clears its
 * flag and asks Lua to open the MailList window.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Engine;
using Engine.Utility;

public class MessageTip
{
    private GameObject m_Root;

    private RectTransform m_RootTrans;

    private GameObject m_btnMailObj;
    private GameObject m_btnFriendObj;
    private GameObject m_btnPrivateChatObj;
    private Image m_btnMailCP;
    private Image m_btnFriendCP;
    private Image m_btnPrivateChatCP;
    private Color m_color;
    /// <summary>
    /// Reused if the root already carries one, otherwise added. Its onUpdate drives the pulse.
    /// </summary>
    private Updater m_updater;

    /// <summary>
    /// Keys 0, 1 and 2 hold the tip children of the mail, friend and private-chat buttons. Only key
    /// 2 is toggled each frame.
    /// </summary>
    private Dictionary<int, GameObject> m_tipsObj;
    /// <summary>
    /// True while the pulse counter rises, false while it falls.
    /// </summary>
    private bool m_flag;
    /// <summary>
    /// Counter units per second. The counter swings between about 0 and 10.
    /// </summary>
    private float m_speed;
    private float m_timeCount;

    public void Init(GameObject root)
    {
        m_Root = root;

        m_flag = true;
        m_speed = 15;
        // White with zero alpha. Only the alpha changes after this.
        m_color = new Color(1, 1, 1, 0);
        m_tipsObj = new Dictionary<int, GameObject>();

        m_RootTrans = m_Root.GetComponent<RectTransform>();

        m_updater = m_Root.GetComponent<Updater>();
        if (m_updater == null)
        {
            m_updater = m_Root.AddComponent<Updater>();
        }
        m_btnMailObj = m_RootTrans.Find("btnMail").gameObject;
        m_btnFriendObj = m_RootTrans.Find("btnFriend").gameObject;
        m_btnPrivateChatObj = m_RootTrans.Find("btnPrivateChat").gameObject;
        m_tipsObj[0] = m_btnMailObj.transform.Find("tip").gameObject;
        m_tipsObj[1] = m_btnFriendObj.transform.Find("tip").gameObject;
        m_tipsObj[2] = m_btnPrivateChatObj.transform.Find("tip").gameObject;

        m_btnMailCP = m_btnMailObj.transform.GetComponent<Image>();
        m_btnFriendCP = m_btnFriendObj.transform.GetComponent<Image>();
        m_btnPrivateChatCP = m_btnPrivateChatObj.transform.GetComponent<Image>();

        SpriteManager.GetInstance().SetCachedImage(m_btnMailCP, "mail50");
        SpriteManager.GetInstance().SetCachedImage(m_btnFriendCP, "friend50");
        SpriteManager.GetInstance().SetCachedImage(m_btnPrivateChatCP, "privateChat50");

        m_btnMailObj.transform.GetComponent<Button>().onClick.AddListener(OnBtnMailCallBack);
        m_btnFriendObj.transform.GetComponent<Button>().onClick.AddListener(OnBtnFriendCallBack);
        m_updater.onUpdate += onUpdate;
        // Hides all three buttons and resets the mail and friend flags to false. The private-chat
        // flag is left as it was.
        HideAllTip();
    }


    private void onUpdate(float dt)
    {
        // Triangle wave: at speed 15 the counter climbs from 0 past 10 in about 0.67 s, then falls
        // back just as long. The direction flips one frame after a bound is crossed, so the
        // counter can overshoot; for example, 9.9 plus a step of 0.3 gives 10.2.
        if (m_flag)
        {
            if (m_timeCount <= 10)
            {
                m_timeCount += dt * m_speed;
            }
            else if (m_timeCount > 10)
            {
                m_flag = false;
            }
        }
        else
        {
            if (m_timeCount >= 0)
            {
                m_timeCount -= dt * m_speed;
            }
            else if (m_timeCount < 0)
            {
                m_flag = true;
            }
        }

        // Maps the counter to alpha 0 to 1, so a counter of 5 gives 0.5. The mail and friend
        // buttons always pulse.
        m_color.a = m_timeCount * 0.1f;
        m_btnMailCP.color = m_color;
        m_btnFriendCP.color = m_color;
        // While a private message is pending and TmpPrivateStage is false, the button is solid and
        // its tip hidden. Otherwise it pulses and shows the tip. The activeSelf checks avoid
        // toggling the tip on every frame.
        if (DataEntry.messageTipModel.PrivateMessageState && !DataEntry.messageTipModel.TmpPrivateStage)
        {
            m_btnPrivateChatCP.color = new Color(1, 1, 1, 1);

            if (m_tipsObj[2].activeSelf)
            {
                m_tipsObj[2].SetActiveExt(false);
            }
        }
        else
        {
            m_btnPrivateChatCP.color = m_color;
            if (m_tipsObj[2].activeSelf == false)
            {
                m_tipsObj[2].SetActiveExt(true);
            }
        }

    }

    public void ShowFriendTip()
    {
        DataEntry.messageTipModel.FriendMessageState = true;
        m_btnFriendObj.SetActiveExt(true);
    }

    public void ShowMailTip()
    {
        DataEntry.messageTipModel.MailMessageState = true;
        m_btnMailObj.SetActiveExt(true);
    }

    public void ShowPrivateChatTip()
    {
        // This is the only show method that checks for a missing button. It does nothing if Init
        // has not cached one.
        if (m_btnPrivateChatObj != null)
        {
            DataEntry.messageTipModel.PrivateMessageState = true;
            m_btnPrivateChatObj.SetActiveExt(true);
        }
    }

    public void HideFriendTip()
    {
        DataEntry.messageTipModel.FriendMessageState = false;
        m_btnFriendObj.SetActiveExt(false);
    }

    public void HideMailTip()
    {
        DataEntry.messageTipModel.MailMessageState = false;
        m_btnMailObj.SetActiveExt(false);
    }

    public void HidePrivateChatTip()
    {
        // Unlike the mail and friend hide methods, this leaves the model flag unchanged. SetActive
        // shows the button again while PrivateMessageState is true.
        m_btnPrivateChatObj.SetActiveExt(false);
    }

    public void SetActive(bool flag)
    {
        if (m_Root != null)
        {
            m_Root.SetActiveExt(flag);
            // After toggling the root, each button is re-synced from its flag. The show and hide
            // calls write back the same flag value.
            if (DataEntry.messageTipModel.MailMessageState == true)
            {
                this.ShowMailTip();
            }
            else
            {
                this.HideMailTip();
            }
            if (DataEntry.messageTipModel.FriendMessageState == true)
            {
                this.ShowFriendTip();
            }
            else
            {
                this.HideFriendTip();
            }
            if (DataEntry.messageTipModel.PrivateMessageState == true)
            {
                this.ShowPrivateChatTip();
            }
            else
            {
                this.HidePrivateChatTip();
            }
        }
    }

    private void OnBtnMailCallBack()
    {
        HideMailTip();
        DataEntry.messageTipModel.MailMessageState = false;
        // Opens the MailList window through Lua with the argument togMail. The friend click opens
        // the same window with togAdd.
        GameDispatcher.DispatchToLua(CSharpGameEvent.C2L_WINDOW_EVENT_SHOW_WINDOW, (int)UIWindowType.MailList, "togMail");
    }

    private void OnBtnFriendCallBack()
    {
        HideFriendTip();
        DataEntry.messageTipModel.FriendMessageState = false;
        GameDispatcher.DispatchToLua(CSharpGameEvent.C2L_WINDOW_EVENT_SHOW_WINDOW, (int)UIWindowType.MailList, "togAdd");
    }

    private void ShowAllTip()
    {
        ShowFriendTip();
        ShowMailTip();
        ShowPrivateChatTip();
    }

    private void HideAllTip()
    {
        HideFriendTip();
        HideMailTip();
        HidePrivateChatTip();
    }
}
