/*
 * Shows one pop-up item tip at a time and queues further requests until the current tip is
 * dismissed. InitAvailableItemTips must run first. It caches the child widgets, hides the root and
 * wires the close button and click handlers, and PushIntoOpenQueue does nothing until it has run.
 * A tip leaves through the close button, through a click on the icon or tip text when a click
 * callback is set, or through the timed fade from DestoryDalayTime. Each of these goes through
 * OnBtnCloseClick, which fires the close callback and then either scales in the next queued item
 * or scales the root to zero. All state is static and shared by these paths.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public static class AvailableItemTips
{
    /// <summary>
    /// One signature serves both click and close callbacks; click callbacks receive the stored
    /// parameter, while close callbacks are invoked with null.
    /// </summary>
    public delegate void AVAILABLE_ITEM_CLICK_CALLBACK(System.Object param);

    private static Image m_imgBg;
    private static Text m_txtItemName;
    private static Image m_imgQuality;
    private static Image m_imgIcon;
    private static Text m_txtStack;
    private static Text m_txtTip;
    private static Button m_btnClose;
    private static GameObject m_kRoot;
    private static RectTransform m_transRootTrans;
    private static Queue<AvailableItem> m_kOpenQueue;
    private static AVAILABLE_ITEM_CLICK_CALLBACK m_kCurrentClickCallback = null;
    private static AVAILABLE_ITEM_CLICK_CALLBACK m_kCurrentCloseCallback = null;
    private static object m_kCurrentCallbackParam = null;
    private static int m_iCurrentItemId = -1;
    private static int m_iCurrentStack = 0;
    /// <summary>
    /// Set by an immediate show in PushIntoOpenQueue and cleared only when OnBtnCloseClick finds
    /// the queue empty; while it is true, new pushes are queued instead of shown.
    /// </summary>
    private static bool m_bIsShowingItem = false;
    /// <summary>
    /// Generation counter for the fade: DestoryDalayTime captures a new value and OnBtnCloseClick
    /// bumps it, so any delayed start or per-frame fade whose captured token no longer matches
    /// returns without acting.
    /// </summary>
    private static int m_iDelayToken = 0;

    private static Updater m_updateFunc;
    /// <summary>
    /// Holds the most recent per-frame fade closure installed on the Updater.
    /// </summary>
    private static Updater.ON_UPDATE callBack;

    public static Queue<AvailableItem> OpenQueue { get { return m_kOpenQueue; } }

    public static void InitAvailableItemTips( GameObject root )
    {
        m_kRoot = root;
        m_transRootTrans = root.GetComponent<RectTransform>();
        // Starts scaled to zero so the first show can tween the scale up from nothing.
        m_transRootTrans.localScale = Vector3.zero;

        // Reuses an Updater already on the root or adds one; it drives the delayed fade.
        m_updateFunc = root.GetComponent<Updater>();
        if (m_updateFunc == null)
        {
            m_updateFunc = root.AddComponent<Updater>();
        }

        // These child paths must exist under the root, otherwise Find returns null and the chained
        // call throws.
        m_txtItemName = m_transRootTrans.Find( "TitleBg").Find( "ItemName" ).GetComponent<Text>();
        m_imgBg = m_transRootTrans.Find("TitleBg").GetComponent<Image>();
        m_imgQuality = m_transRootTrans.Find( "Item" ).Find( "Quality" ).GetComponent<Image>();
        m_imgIcon = m_transRootTrans.Find( "Item" ).Find( "Icon" ).GetComponent<Image>();
        m_txtStack = m_transRootTrans.Find( "Item" ).Find( "Icon" ).Find( "Stack" ).GetComponent<Text>();
        m_txtTip = m_transRootTrans.Find( "Tip" ).GetComponent<Text>();
        m_btnClose = m_transRootTrans.Find( "btnClose" ).GetComponent<Button>();
        m_kOpenQueue = new Queue<AvailableItem>();
        m_btnClose.onClick.AddListener( OnBtnCloseClick );
        // Clicks on either the icon or the tip text run the current click callback.
        UGUIEventHandlerBase.AddListener( m_imgIcon.gameObject, UGUIExtend.UGUIEventType.PointerClick, OnItemClick );
        UGUIEventHandlerBase.AddListener(m_txtTip.gameObject, UGUIExtend.UGUIEventType.PointerClick, OnItemClick);

        UtilsExtends.SetActiveExt( root, false );

    }

    /// <summary>
    /// Only the title background, quality frame, icon, stack count and item name change alpha; the
    /// tip text keeps its own. Returns early before initialization, while the cached widgets are
    /// still null.
    /// </summary>
    public static void SetAlpha( float value )
    {
        if( m_txtItemName == null || m_imgQuality == null || m_imgBg == null || m_imgIcon == null || m_txtStack == null )
        {
            return;
        }
        Color itemNameColor = m_txtItemName.color;
        Color qualityColor = m_imgQuality.color;
        Color bgColor = m_imgBg.color;
        Color iconColor = m_imgIcon.color;
        Color stackColor = m_txtStack.color;

        value = Mathf.Clamp01( value );

        m_imgBg.color = new Color( bgColor.r, bgColor.g, bgColor.b, value );
        m_imgQuality.color = new Color( qualityColor.r, qualityColor.g, qualityColor.b, value );
        m_imgIcon.color = new Color(iconColor.r, iconColor.g, iconColor.b, value);
        m_txtStack.color = new Color( stackColor.r, stackColor.g, stackColor.b, value );
        m_txtItemName.color = new Color( itemNameColor.r, itemNameColor.g, itemNameColor.b,value );
    }

    /// <summary>
    /// Waits delayTime, then fades the widgets by 0.3 alpha per second and closes the tip once
    /// alpha is about zero; from 1.0 that takes roughly 3.3 seconds, so a 10-second delay keeps a
    /// tip up for about 13 seconds.
    /// </summary>
    public static void DestoryDalayTime( float delayTime )
    {
        float alpha = 1.0f;
        int token = ++m_iDelayToken;
        // Runs once after the delay and installs the fade as the Updater's per-frame callback,
        // replacing whatever was there.
        Utils.DELAY_FUNC delayFunc = ( System.Object param ) => {
            if( token != m_iDelayToken )
            {
                return;
            }
            callBack = ( float dt ) => {
                if( token != m_iDelayToken )
                {
                    return;
                }
                // Drops by Time.deltaTime × 0.3 each frame; at 60 fps that is 0.005 per frame,
                // about 200 frames from 1.0.
                alpha -= Time.deltaTime * 0.3f;
                SetAlpha( alpha );
                if( alpha <= 0.001f )
                {
                    // Clears the per-frame hook before closing so the fade stops running.
                    m_updateFunc.onUpdate = null;
                    OnBtnCloseClick();
                }
            };
            m_updateFunc.onUpdate = callBack;
        };

        Utils.DelayCall(delayTime, delayFunc, null, m_updateFunc);
    }

    private delegate void ON_UPDATE_CALLBACK( float dt );
    
    private static void OnBtnCloseClick()
    {
        // Invalidates any pending or running fade so it cannot close the next tip.
        m_iDelayToken++;
        if( m_kCurrentCloseCallback != null )
        {
            m_kCurrentCloseCallback( null );
        }
        if( m_kOpenQueue.Count > 0 )
        {
            TweenCallback showNext = () =>
            {
                AvailableItem item = m_kOpenQueue.Dequeue();
                m_kCurrentClickCallback = item.ClickCallback;
                m_kCurrentCloseCallback = item.CloseCallback;
                m_kCurrentCallbackParam = item.ClickCallbackParam;
                ItemId = item.ItemId;
                Stack = item.Stack;
                m_txtTip.text = item.tip;
                SetAlpha( 1f );
                // In this path the 10-second countdown starts as soon as the item is filled in,
                // before its scale-in finishes.
                DestoryDalayTime( 10f );
                m_transRootTrans.DOScale( Vector3.one, 0.25f ).SetUpdate(true).SetEase(Ease.InOutBack);
            };
            // Background alpha of at least 0.9 means the current tip is still fully visible, so it
            // shrinks out before the next one scales in; a lower alpha means it has already faded
            // at least partly, so the next item is shown in place at once.
            if( m_imgBg.color.a >= 0.9f )
            {
                m_transRootTrans.DOScale( Vector3.zero, 0.25f ).SetUpdate(true).SetEase(Ease.InOutBack).OnComplete( showNext );
            }
            else
            {
                AvailableItem nextItem = m_kOpenQueue.Dequeue();
                m_kCurrentClickCallback = nextItem.ClickCallback;
                m_kCurrentCloseCallback = nextItem.CloseCallback;
                m_kCurrentCallbackParam = nextItem.ClickCallbackParam;
                ItemId = nextItem.ItemId;
                Stack = nextItem.Stack;
                m_txtTip.text = nextItem.tip;
                SetAlpha( 1f );
                m_transRootTrans.DOScale( Vector3.one, 0.25f ).SetUpdate(true).SetEase(Ease.InOutBack).OnComplete(() =>
                {
                    // Here the countdown starts only after the scale-in tween completes.
                    DestoryDalayTime( 10f );
                });
            }
        }
        else
        {
            // With nothing queued, the flag is cleared so the next push shows immediately; the
            // root is scaled to zero but stays active.
            m_bIsShowingItem = false;
            //动画
            m_transRootTrans.DOScale( Vector3.zero, 0.25f ).SetUpdate(true).SetEase(Ease.InOutBack);
        }
    }

    private static void OnItemClick(GameObject target, object param)
    {
        // With no click callback, clicks are ignored and the tip stays up; otherwise the callback
        // runs first and then the tip advances as if closed.
        if (m_kCurrentClickCallback != null )
        {
            m_kCurrentClickCallback(m_kCurrentCallbackParam);

            OnBtnCloseClick();
        }
    }
    
    public static int ItemId
    {
        get { return m_iCurrentItemId; }
        set { m_iCurrentItemId = value; }
    }

    public static int Stack
    {
        get { return m_iCurrentStack; }
        // Also writes the label: 3 shows "x3", while 0 or a negative count clears it.
        set { m_iCurrentStack = value;
            if( value > 0 )
            {
                m_txtStack.text = string.Format( "x{0}", value );
            }
            else
            {
                m_txtStack.text = string.Empty;
            }
        }
    }

    public static void PushIntoOpenQueue( int itemId, int stack, AVAILABLE_ITEM_CLICK_CALLBACK callback, object callbackParam = null, string tip = "马上使用！", AVAILABLE_ITEM_CLICK_CALLBACK closeCallback = null )
    {
        // Returns silently when called before InitAvailableItemTips.
        if( m_kRoot == null )
        {
            return;
        }

        // Shows at once only when nothing is showing and nothing is waiting, which keeps items in
        // arrival order; this path starts no fade countdown.
        if( m_bIsShowingItem == false && m_kOpenQueue.Count == 0 )
        {
            m_bIsShowingItem = true;
            ItemId = itemId;
            Stack = stack;
            m_kCurrentClickCallback = callback;
            m_kCurrentCloseCallback = closeCallback;
            m_kCurrentCallbackParam = callbackParam;
            m_txtTip.text = tip;
            SetAlpha( 1f );
            m_transRootTrans.DOScale( Vector3.one, 0.25f ).SetUpdate(true).SetEase(Ease.InOutBack);
        }
        else
        {
            AvailableItem item = new AvailableItem();
            item.ItemId = itemId;
            item.Stack = stack;
            item.ClickCallback = callback;
            item.CloseCallback = closeCallback;
            item.ClickCallbackParam = callbackParam;
            item.tip = tip;
            m_kOpenQueue.Enqueue( item );
        }
        // The root is activated on every push, queued ones included.
        UtilsExtends.SetActiveExt( m_kRoot, true );
    }
}
