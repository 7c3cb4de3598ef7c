// Stand-in for the EasyTween script (outside asset): OpenCloseObjectAnimation shows the object, scales it in, holds, scales it out and hides it.
using DG.Tweening;
using UnityEngine;

public class EasyTween : MonoBehaviour
{
    public RectTransform rectTransform;
    public float duration = 0.3f;
    public float stay = 1.5f;

    private Sequence m_kSequence;

    public void OpenCloseObjectAnimation()
    {
        Transform target = rectTransform != null ? rectTransform : transform;
        if (m_kSequence != null)
        {
            m_kSequence.Kill();
        }
        target.gameObject.SetActive(true);
        target.localScale = Vector3.zero;
        m_kSequence = DOTween.Sequence()
            .Append(target.DOScale(Vector3.one, duration))
            .AppendInterval(stay)
            .Append(target.DOScale(Vector3.zero, duration))
            .AppendCallback(() =>
            {
                target.gameObject.SetActive(false);
                target.localScale = Vector3.one;
            });
    }
}
