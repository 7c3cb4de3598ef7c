/*
 * Scrolls broadcast messages horizontally across one of two banner backgrounds, one message at a
 * time. InitBulletingBoard caches both banners' text and geometry and hooks ShowMessage into the
 * GlobalTimer update, while EnqueueMessage only adds to a bounded queue. Each frame, ShowMessage
 * starts the next queued message when nothing is scrolling, chooses the banner by message type,
 * and hides the whole layer once the queue is empty and the last scroll has finished. The
 * m_bMessageShowing flag keeps scrolls from overlapping.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// A queued message and the banner it uses: type 1 selects the first background, type 2 the second.
/// </summary>
class MessageInfo
{
    public string message;
    public int type;
}

public static class BulletinBoard
{
    #region VAR
    private static GameObject m_kBoardContainer;
    private static GameObject m_kTargetBoard1;
    private static GameObject m_kTargetBoard2;
    private static RectTransform m_kTargetRectTrans1;
    private static RectTransform m_kTargetRectTrans2;
    private static RectTransform m_kBgTrans1;
    private static Text m_txtMessage1;

    private static RectTransform m_kBgTrans2;
    private static Text m_txtMessage2;

    private static RectTransform m_kMessageTrans1;
    private static RectTransform m_kMessageTrans2;

    private static Queue<MessageInfo> m_kMessageQueue = new Queue<MessageInfo>();

    /// <summary>
    /// Set when a scroll starts and cleared only by that scroll tween's OnComplete.
    /// </summary>
    private static bool m_bMessageShowing = false;

    private static Updater m_kUpdater;

    private static float m_fMsgShowNextDelay = 0.01f;
    /// <summary>
    /// Time since the last message started; it keeps counting during the scroll, so the delay only
    /// holds back a message when the previous scroll was shorter than it.
    /// </summary>
    private static float m_fRedyForNextMsgTime = 0.0f;
    private static float m_fScrollingTime1;
    private static float m_fScrollingTime2;

    private static float m_fStartX1;
    private static float m_fStartX2;
    private static float m_fEndX1;
    private static float m_fEndX2;
    /// <summary>
    /// Scroll speed in local units per second.
    /// </summary>
    private static readonly float m_fScrollingSpeed = 120f;

    /// <summary>
    /// Resting x positions of the two message texts, read once at init and used as the centre of
    /// each scroll.
    /// </summary>
    private static float m_fOriginalX1;
    private static float m_fOriginalX2;
    /// <summary>
    /// Banner widths, read once at init; later resizes are not picked up.
    /// </summary>
    private static float m_fBulletinWidth1;
    private static float m_fBulletinWidth2;

    #endregion

    #region 公开函数
    public static void InitBulletingBoard()
    {
        m_kBoardContainer = GameObject.Find("UGUIRootCanvas").transform.Find("UIBulletinBoardLayer").gameObject;
        m_kUpdater = m_kBoardContainer.AddComponent<Updater>();

        m_kBgTrans1 = m_kBoardContainer.GetComponent<RectTransform>().Find("BackGround1") as RectTransform;
        m_kTargetBoard1 = m_kBgTrans1.Find("Message").gameObject;
        m_kTargetRectTrans1 = m_kTargetBoard1.GetComponent<RectTransform>();
        m_txtMessage1 = m_kTargetBoard1.GetComponent<Text>();
        m_kMessageTrans1 = m_kTargetBoard1.GetComponent<RectTransform>();
        m_fOriginalX1 = m_kMessageTrans1.localPosition.x;
        m_fBulletinWidth1 = m_kBgTrans1.rect.width;

        m_kBgTrans2 = m_kBoardContainer.GetComponent<RectTransform>().Find("BackGround2") as RectTransform;
        m_kTargetBoard2 = m_kBgTrans2.Find("Message").gameObject;
        m_kTargetRectTrans2 = m_kTargetBoard2.GetComponent<RectTransform>();
        m_txtMessage2 = m_kTargetBoard2.GetComponent<Text>();
        m_kMessageTrans2 = m_kTargetBoard2.GetComponent<RectTransform>();
        m_fOriginalX2 = m_kMessageTrans2.localPosition.x;
        m_fBulletinWidth2 = m_kBgTrans2.rect.width;
        
        GlobalTimer gt = SingletonMonoBehaviour<GlobalTimer>.GetInstance();
        // From here on, ShowMessage runs on every GlobalTimer update.
        gt.update += ShowMessage;
    }

    public static void EnqueueMessage( string message, int type = 1 )
    {
        // A message is dropped when 50 are already waiting or when
        // DataEntry.roleModel.CanRevMessage is false.
        if ( m_kMessageQueue.Count < 50 )
        {
            if( DataEntry.roleModel.CanRevMessage )
            {
                MessageInfo info = new MessageInfo();
                info.message = message;
                info.type = type;
                m_kMessageQueue.Enqueue( info );
            }
        }
    }

    public static void ShowMessage( float dt )
    {
        m_fRedyForNextMsgTime += dt;

        // A message starts only when none is scrolling, one is queued and more than
        // m_fMsgShowNextDelay has passed.
        if ( m_bMessageShowing == false && m_kMessageQueue.Count > 0 && m_fRedyForNextMsgTime > m_fMsgShowNextDelay )
        {
            MessageInfo info = m_kMessageQueue.Dequeue();
            // A type other than 1 or 2 is dequeued and dropped unshown; the flag stays false, so
            // the next message can start on a later frame.
            if ( info.type == 2)
            {
                m_txtMessage2.text = info.message;
                float textWidth = m_txtMessage2.preferredWidth;

                // The text's travel is the banner width plus the text width. For example, a
                // 600-wide banner with 300-wide text starts at +450 and ends at -450 around the
                // resting x, and 900 / 120 gives 7.5 seconds.
                m_fStartX2 = m_fOriginalX2 + ( m_fBulletinWidth2 + textWidth ) / 2f;
                m_fEndX2 = m_fOriginalX2 - ( m_fBulletinWidth2 + textWidth ) / 2f;
                m_fScrollingTime2 = Mathf.Abs( m_fStartX2 - m_fEndX2 ) / m_fScrollingSpeed;
                Vector3 localPos = m_kMessageTrans2.localPosition;
                m_kMessageTrans2.localPosition = new Vector3( m_fStartX2, localPos.y, localPos.z );
                // Only the banner for this type is shown; the other one is hidden.
                UtilsExtends.SetActiveExt( m_kBgTrans1.gameObject, false );
                UtilsExtends.SetActiveExt( m_kBgTrans2.gameObject, true );
                UtilsExtends.SetActiveExt( m_kBoardContainer, true );

                // The tween is linear and ignores Time.timeScale, so the scroll speed stays
                // constant even when the game is slowed or paused.
                m_kMessageTrans2.DOLocalMoveX( m_fEndX2, m_fScrollingTime2 ).SetUpdate(true).SetEase(Ease.Linear).OnComplete( ()=>{
                    m_bMessageShowing = false;
                });

                m_bMessageShowing = true;
                
                m_fRedyForNextMsgTime = 0f;
            }
            if( info.type == 1)
            {
                m_txtMessage1.text = info.message;
                float textWidth = m_txtMessage1.preferredWidth;

                m_fStartX1 = m_fOriginalX1 + ( m_fBulletinWidth1 + textWidth ) / 2f;
                m_fEndX1 = m_fOriginalX1 - ( m_fBulletinWidth1 + textWidth ) / 2f;
                m_fScrollingTime1 = Mathf.Abs( m_fStartX1 - m_fEndX1 ) / m_fScrollingSpeed;
                Vector3 localPos = m_kMessageTrans1.localPosition;
                m_kMessageTrans1.localPosition = new Vector3( m_fStartX1, localPos.y, localPos.z );
                UtilsExtends.SetActiveExt( m_kBgTrans1.gameObject, true );
                UtilsExtends.SetActiveExt( m_kBgTrans2.gameObject, false );
                UtilsExtends.SetActiveExt( m_kBoardContainer, true );

                m_kMessageTrans1.DOLocalMoveX( m_fEndX1, m_fScrollingTime1 ).SetUpdate(true).SetEase(Ease.Linear).OnComplete( ()=>{
                    m_bMessageShowing = false;
                });

                m_bMessageShowing = true;
                
                m_fRedyForNextMsgTime = 0f;
            }
        }
        else if( m_bMessageShowing == false && m_kMessageQueue.Count <= 0 )
        {
            // Runs on every idle frame once the queue has drained and the last scroll has
            // finished.
            UtilsExtends.SetActiveExt( m_kBoardContainer, false );
        }
    }
    #endregion
}
