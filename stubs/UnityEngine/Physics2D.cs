// Stand-in for the Unity engine: axis-aligned box colliders, line casts, layers and the orthographic
// camera. It is not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine {

public class Collider2D : Component {
    public bool isTrigger;

    internal virtual Vector2 v2Half => new Vector2(0, 0);

    internal bool holds(Vector2 v2Point)
    {
        Vector3 v3Centre = transform.position;
        return Math.Abs(v2Point.x - v3Centre.x) < v2Half.x && Math.Abs(v2Point.y - v3Centre.y) < v2Half.y;
    }

    internal bool overlaps(Collider2D other)
    {
        Vector3 v3Distance = transform.position - other.transform.position;
        return Math.Abs(v3Distance.x) < v2Half.x + other.v2Half.x && Math.Abs(v3Distance.y) < v2Half.y + other.v2Half.y;
    }

    /// <summary>
    /// How far along start..end the segment enters the box, from 0 to 1, or 2 when it misses.
    /// </summary>
    internal float crossing(Vector2 start, Vector2 end)
    {
        Vector3 v3Centre = transform.position;
        float fIn = 0;
        float fOut = 1;
        slab(start.x, end.x, v3Centre.x, v2Half.x, ref fIn, ref fOut);
        slab(start.y, end.y, v3Centre.y, v2Half.y, ref fIn, ref fOut);
        return fIn <= fOut ? fIn : 2;
    }

    static void slab(float fStart, float fEnd, float fCentre, float fHalf, ref float fIn, ref float fOut)
    {
        float fLength = fEnd - fStart;
        if (fLength == 0)
        {
            if (Math.Abs(fStart - fCentre) > fHalf)
            {
                fIn = 2;
            }
            return;
        }
        float fLow = (fCentre - fHalf - fStart) / fLength;
        float fHigh = (fCentre + fHalf - fStart) / fLength;
        fIn = Math.Max(fIn, Math.Min(fLow, fHigh));
        fOut = Math.Min(fOut, Math.Max(fLow, fHigh));
    }
}

/// <summary>
/// A box of the given size, centred on its object.
/// </summary>
public class BoxCollider2D : Collider2D {
    public Vector2 size;

    internal override Vector2 v2Half => new Vector2(size.x / 2, size.y / 2);
}

public struct RaycastHit2D {
    public Collider2D collider;

    public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
}

public static class Physics2D {
    public static RaycastHit2D Linecast(Vector2 start, Vector2 end)
    {
        return Linecast(start, end, -1);
    }

    /// <summary>
    /// The nearest collider on the mask's layers that the segment crosses, triggers included; a
    /// collider holding the start point is passed over.
    /// </summary>
    public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
    {
        RaycastHit2D hit = new RaycastHit2D();
        float fNearest = 2;
        foreach (Collider2D c in Engine.colliders())
        {
            if ((layerMask & (1 << c.gameObject.layer)) == 0 || c.holds(start))
            {
                continue;
            }
            float fAlong = c.crossing(start, end);
            if (fAlong < fNearest)
            {
                fNearest = fAlong;
                hit.collider = c;
            }
        }
        return hit;
    }
}

public struct LayerMask {
    static Dictionary<string, int> dLayers = new Dictionary<string, int>();

    /// <summary>
    /// One number per name, from 8 up, the same each time.
    /// </summary>
    public static int NameToLayer(string layerName)
    {
        if (!dLayers.TryGetValue(layerName, out int iLayer))
        {
            iLayer = 8 + dLayers.Count;
            dLayers[layerName] = iLayer;
        }
        return iLayer;
    }
}

/// <summary>
/// An orthographic view of an 800x600 pixel screen, centred on the camera, 5 units to half its
/// height.
/// </summary>
public class Camera : Component {
    const float fPixelsPerUnit = 300 / 5f;

    public static Camera main {
        get
        {
            foreach (GameObject go in Engine.scene())
            {
                if (go.tag == "MainCamera" && go.GetComponent<Camera>() is Camera camera)
                {
                    return camera;
                }
            }
            return null;
        }
    }

    public Vector3 ScreenToWorldPoint(Vector3 position)
    {
        Vector3 v3Camera = transform.position;
        return new Vector3(v3Camera.x + (position.x - 400) / fPixelsPerUnit, v3Camera.y + (position.y - 300) / fPixelsPerUnit, v3Camera.z + position.z);
    }
}
}
