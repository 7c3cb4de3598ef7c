// Stand-in for Unity's RectTransform (UnityEngine): anchors, pivot, sizeDelta and the rect they give; no layout driving.
namespace UnityEngine;

public sealed class RectTransform : Transform
{
    Vector2 ap, sd = new Vector2(100f, 100f), aMin = new Vector2(0.5f, 0.5f), aMax = new Vector2(0.5f, 0.5f), pv = new Vector2(0.5f, 0.5f);

    public Vector2 anchoredPosition { get => ap; set => ap = value; }
    public Vector2 sizeDelta { get => sd; set => sd = value; }
    public Vector2 anchorMin { get => aMin; set => aMin = value; }
    public Vector2 anchorMax { get => aMax; set => aMax = value; }
    public Vector2 pivot { get => pv; set => pv = value; }

    public Vector2 offsetMin
    {
        get => new Vector2(ap.x - sd.x * pv.x, ap.y - sd.y * pv.y);
        set
        {
            var o = offsetMin;
            float dx = value.x - o.x, dy = value.y - o.y;
            sd = new Vector2(sd.x - dx, sd.y - dy);
            ap = new Vector2(ap.x + dx * (1f - pv.x), ap.y + dy * (1f - pv.y));
        }
    }
    public Vector2 offsetMax
    {
        get => new Vector2(ap.x + sd.x * (1f - pv.x), ap.y + sd.y * (1f - pv.y));
        set
        {
            var o = offsetMax;
            float dx = value.x - o.x, dy = value.y - o.y;
            sd = new Vector2(sd.x + dx, sd.y + dy);
            ap = new Vector2(ap.x + dx * pv.x, ap.y + dy * pv.y);
        }
    }

    public Rect rect
    {
        get
        {
            var s = Size();
            return new Rect(-pv.x * s.x, -pv.y * s.y, s.x, s.y);
        }
    }

    /// <summary>Parent rect size times the anchor spread, plus sizeDelta (sizeDelta alone without a RectTransform parent).</summary>
    Vector2 Size()
    {
        if (parentT is not RectTransform pr) return sd;
        var ps = pr.Size();
        return new Vector2(ps.x * (aMax.x - aMin.x) + sd.x, ps.y * (aMax.y - aMin.y) + sd.y);
    }

    /// <summary>The point in the parent's local space that anchoredPosition is measured from.</summary>
    Vector2 AnchorReference()
    {
        if (parentT is not RectTransform pr) return default;
        var ps = pr.Size();
        float minX = -pr.pv.x * ps.x, minY = -pr.pv.y * ps.y;
        return new Vector2(minX + ps.x * (aMin.x + (aMax.x - aMin.x) * pv.x), minY + ps.y * (aMin.y + (aMax.y - aMin.y) * pv.y));
    }

    internal override Vector3 GetLocalPos()
    {
        var r = AnchorReference();
        return new Vector3(r.x + ap.x, r.y + ap.y, lp.z);
    }
    internal override void SetLocalPos(Vector3 v)
    {
        var r = AnchorReference();
        ap = new Vector2(v.x - r.x, v.y - r.y);
        lp = new Vector3(0f, 0f, v.z);
    }
    internal override void CopyLocalFrom(Transform s)
    {
        if (s is RectTransform r)
        {
            ap = r.ap; sd = r.sd; aMin = r.aMin; aMax = r.aMax; pv = r.pv;
            lp = new Vector3(0f, 0f, r.lp.z); lr = r.lr; ls = r.ls;
        }
        else base.CopyLocalFrom(s);
    }
}
