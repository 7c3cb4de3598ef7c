// Stand-in for Unity's Rect, Bounds and Ray (UnityEngine): 2D rectangle, axis-aligned box and ray values.
using System;
using System.Globalization;

namespace UnityEngine;

public struct Rect : IEquatable<Rect>
{
    public float x, y, width, height;

    public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    public Rect(Vector2 position, Vector2 size) : this(position.x, position.y, size.x, size.y) { }

    public Vector2 position { get => new Vector2(x, y); set { x = value.x; y = value.y; } }
    public Vector2 size { get => new Vector2(width, height); set { width = value.x; height = value.y; } }
    public Vector2 center { get => new Vector2(x + width / 2f, y + height / 2f); set { x = value.x - width / 2f; y = value.y - height / 2f; } }
    /// <summary>Setting a side keeps the opposite side where it is.</summary>
    public float xMin { get => x; set { float m = xMax; x = value; width = m - x; } }
    public float yMin { get => y; set { float m = yMax; y = value; height = m - y; } }
    public float xMax { get => x + width; set => width = value - x; }
    public float yMax { get => y + height; set => height = value - y; }

    /// <summary>True when the point lies inside (min edges included, max edges excluded).</summary>
    public bool Contains(Vector2 p) => p.x >= xMin && p.x < xMax && p.y >= yMin && p.y < yMax;
    public bool Contains(Vector3 p) => Contains(new Vector2(p.x, p.y));

    public static bool operator ==(Rect a, Rect b) => a.Equals(b);
    public static bool operator !=(Rect a, Rect b) => !a.Equals(b);
    public bool Equals(Rect o) => x.Equals(o.x) && y.Equals(o.y) && width.Equals(o.width) && height.Equals(o.height);
    public override bool Equals(object o) => o is Rect r && Equals(r);
    public override int GetHashCode() => HashCode.Combine(x, y, width, height);
    public override string ToString() =>
        string.Format(CultureInfo.InvariantCulture, "(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", x, y, width, height);
}

public struct Bounds
{
    public Vector3 center;
    public Vector3 extents;

    public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size * 0.5f; }

    public Vector3 size { get => extents * 2f; set => extents = value * 0.5f; }
    public Vector3 min { get => center - extents; set => SetMinMax(value, max); }
    public Vector3 max { get => center + extents; set => SetMinMax(min, value); }

    public void SetMinMax(Vector3 min, Vector3 max) { extents = (max - min) * 0.5f; center = min + extents; }
    /// <summary>Grows the box to include the point (a new Bounds() is a point box at the origin, which stays inside).</summary>
    public void Encapsulate(Vector3 point) => SetMinMax(Vector3.Min(min, point), Vector3.Max(max, point));
    public void Encapsulate(Bounds b) { Encapsulate(b.min); Encapsulate(b.max); }
    public bool Intersects(Bounds b) => min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z;

    public override string ToString() => "Center: " + center + ", Extents: " + extents;
}

public struct Ray
{
    Vector3 m_Origin, m_Direction;

    public Ray(Vector3 origin, Vector3 direction) { m_Origin = origin; m_Direction = direction.normalized; }

    public Vector3 origin { get => m_Origin; set => m_Origin = value; }
    public Vector3 direction { get => m_Direction; set => m_Direction = value.normalized; }
    public Vector3 GetPoint(float distance) => m_Origin + m_Direction * distance;

    public override string ToString() => "Origin: " + m_Origin + ", Dir: " + m_Direction;
}
