/*
 * Drives a voice-recording prompt under a given root: a speaking panel with a read-only volume
 * bar, and a cancel panel, switched with short scale tweens. The constructor finds children by
 * fixed names, assigns cached sprites and leaves the whole prompt hidden, so nothing shows until
 * ShowTip runs. ShowTip pops the prompt in on the speaking panel. SwapToCancel shrinks it and
 * regrows it on the cancel panel. HideTip shrinks it and then deactivates the root.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Engine;
using Engine.Utility;

namespace CommonUI
{
    public class SpeakingTip
    {
        private GameObject m_Root;

        private RectTransform m_RootTrans;
        private Slider m_VolumeSlider;
        private GameObject m_SpeakingTip;
        private GameObject m_CancelTip;
        private RectTransform m_SpeakingTipTrans;
        private RectTransform m_CancelTipTrans;

        /// <summary>
        /// Becomes true only when the cancel swap's shrink finishes. ShowTip resets it to false.
        /// </summary>
        public bool IsCancel;
        /// <summary>
        /// Duration in seconds of every scale tween, both in and out.
        /// </summary>
        private float m_fTweeningTime = 0.15f;

        /// <summary>
        /// 构造函数-说话提示
        /// </summary>
        /// <param name="root">根节点</param>
        public SpeakingTip(GameObject root)
        {
            m_Root = root;
            m_RootTrans = m_Root.GetComponent<RectTransform>();

            // 使用缓存sprite更换Image图片
            var Voice = m_RootTrans.Find("Voice").GetComponent<Image>();
            SpriteManager.Instance.SetCachedImage(Voice, "yuyingicon");


            m_SpeakingTipTrans = m_RootTrans.Find("Speaking") as RectTransform;
            m_SpeakingTip = m_SpeakingTipTrans.gameObject;

            m_CancelTipTrans = m_RootTrans.Find("CancelSpeak") as RectTransform;
            m_CancelTip = m_CancelTipTrans.gameObject;

            // 使用缓存sprite更换Image图片
            var cancelImg = m_CancelTipTrans.Find("Image").GetComponent<Image>();
            SpriteManager.Instance.SetCachedImage(cancelImg, "quxiaofasongicon");
            var txtBg = m_CancelTipTrans.Find("txtBg").GetComponent<Image>();
            SpriteManager.Instance.SetCachedImage(txtBg, "bliangsedibanre");

            m_VolumeSlider = m_SpeakingTipTrans.Find("Volume").GetComponent<Slider>();
            var fill = m_SpeakingTipTrans.Find("Volume/Fill Area/Fill").GetComponent<Image>();
            SpriteManager.Instance.SetCachedImage(fill, "yuyinghengtiaoicon");
            // Not interactable, so the bar moves only through the Volume setter.
            m_VolumeSlider.interactable = false;

            m_CancelTip.SetActiveExt(false);
            m_Root.SetActiveExt(false);
        }

        /// <summary>
        /// setter-设置声音音量大小,setVolume
        /// </summary>
        public float Volume
        {
            set
            {
                // Unity's Slider clamps the value to its min/max range.
                m_VolumeSlider.value = value;
            }
        }

        public void ShowTip()
        {
            IsCancel = false;
            // Kills tweens still running on the root, such as a HideTip whose completion would
            // otherwise deactivate the root just after it is shown again.
            m_RootTrans.DOKill();
            m_RootTrans.localScale = Vector3.zero;
            m_Root.SetActiveExt(true);
            m_SpeakingTip.SetActiveExt(true);
            m_CancelTip.SetActiveExt(false);
            Tween tween = m_RootTrans.DOScale(Vector3.one, m_fTweeningTime);
            // True makes the tween ignore Time.timeScale, so it still plays while the game is
            // paused.
            tween.SetUpdate(true);
            tween.SetEase(Ease.Linear);
        }

        public void HideTip()
        {
            Tween tween = m_RootTrans.DOScale(Vector3.zero, m_fTweeningTime);
            tween.SetUpdate(true);
            tween.SetEase(Ease.Linear);
            tween.OnComplete(() =>
            {
                m_Root.SetActiveExt(false);
            });
        }

        public void SwapToCancel()
        {
            // The panels switch only while the root is scaled to zero, so the change happens out
            // of sight. Until that 0.15 s shrink ends, IsCancel still reads false.
            Tween tween = m_RootTrans.DOScale(Vector3.zero, m_fTweeningTime);
            tween.SetUpdate(true);
            tween.SetEase(Ease.Linear);
            tween.OnComplete(() =>
            {
                IsCancel = true;
                m_SpeakingTip.SetActiveExt(false);
                m_CancelTip.SetActiveExt(true);
                Tween t1 = m_RootTrans.DOScale(Vector3.one, m_fTweeningTime);
                t1.SetUpdate(true);
                t1.SetEase(Ease.Linear);
            });
        }
    }
}
