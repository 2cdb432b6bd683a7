// Stand-in for the Unity engine: objects, components, transforms and behaviours, written from what
// the game's scripts and the host call. It is not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

public class Object {
    public string name { get; set; }

    internal virtual bool isAlive => true;

    /// <summary>
    /// False for null and for what was destroyed, as in `if (other)`.
    /// </summary>
    public static implicit operator bool(Object o)
    {
        return o != null && o.isAlive;
    }

    /// <summary>
    /// Copies a GameObject with its children and components; fields that point into the original
    /// are pointed at the copy's own parts.
    /// </summary>
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
    {
        Dictionary<Object, Object> dCopies = new Dictionary<Object, Object>();
        GameObject goCopy = copy((GameObject)original, null, dCopies);
        goCopy.name = original.name + "(Clone)";
        foreach (Object oCopy in dCopies.Values)
        {
            for (Type t = oCopy.GetType(); t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo fi in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (fi.GetValue(oCopy) is Object oField && dCopies.TryGetValue(oField, out Object oOwn))
                    {
                        fi.SetValue(oCopy, oOwn);
                    }
                }
            }
        }
        goCopy.transform.position = position;
        goCopy.transform.rotation = rotation;
        return goCopy;
    }

    static GameObject copy(GameObject goOriginal, Transform tParent, Dictionary<Object, Object> dCopies)
    {
        GameObject goCopy = new GameObject(goOriginal.name) { tag = goOriginal.tag, layer = goOriginal.layer, active = goOriginal.active };
        goCopy.transform.parent = tParent;
        goCopy.transform.v3Local = goOriginal.transform.v3Local;
        goCopy.transform.fLocalAngle = goOriginal.transform.fLocalAngle;
        dCopies[goOriginal] = goCopy;
        dCopies[goOriginal.transform] = goCopy.transform;
        foreach (Component c in goOriginal.lComponents)
        {
            if (c is Transform)
            {
                continue;
            }
            Component cCopy = (Component)c.MemberwiseClone();
            if (cCopy is MonoBehaviour mbCopy)
            {
                mbCopy.bStarted = false;
            }
            goCopy.lComponents.Add(cCopy);
            dCopies[c] = cCopy;
        }
        foreach (Transform tChild in goOriginal.transform.lChildren)
        {
            copy(tChild.gameObject, goCopy.transform, dCopies);
        }
        return goCopy;
    }

    /// <summary>
    /// Takes effect at the end of the frame, with the object's children.
    /// </summary>
    public static void Destroy(Object obj)
    {
        Engine.lDestroy.Add((GameObject)obj);
    }
}

public class GameObject : Object {
    internal List<Component> lComponents = new List<Component>();
    internal bool bDestroyed;
    internal bool bPrefab;
    public string tag = "Untagged";
    public int layer;
    public bool active = true;

    public Transform transform { get; }

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { goOwner = this };
        lComponents.Add(transform);
        Engine.lObjects.Add(this);
    }

    internal override bool isAlive => !bDestroyed;

    public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    /// <summary>
    /// A prefab and its children are in no scene.
    /// </summary>
    internal bool inScene => !bDestroyed && (transform.parent == null ? !bPrefab : transform.parent.gameObject.inScene);

    public T GetComponent<T>()
    {
        foreach (Component c in lComponents)
        {
            if (c is T t)
            {
                return t;
            }
        }
        return default(T);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T c = new T { goOwner = this };
        lComponents.Add(c);
        return c;
    }

    public void SendMessage(string methodName)
    {
        foreach (Component c in lComponents.ToArray())
        {
            Engine.send(c, methodName);
        }
    }

    public void BroadcastMessage(string methodName)
    {
        SendMessage(methodName);
        foreach (Transform tChild in transform.lChildren.ToArray())
        {
            if (tChild.gameObject.active)
            {
                tChild.gameObject.BroadcastMessage(methodName);
            }
        }
    }

    /// <summary>
    /// An active object of the loaded scene, or null.
    /// </summary>
    public static GameObject Find(string name)
    {
        foreach (GameObject go in Engine.scene())
        {
            if (go.name == name)
            {
                return go;
            }
        }
        return null;
    }
}

public class Component : Object {
    internal GameObject goOwner;

    public GameObject gameObject => goOwner;

    public Transform transform => goOwner.transform;

    public string tag => goOwner.tag;

    internal override bool isAlive => goOwner.isAlive;

    public T GetComponent<T>()
    {
        return goOwner.GetComponent<T>();
    }
}

/// <summary>
/// Position and z angle, kept relative to the parent, so a child keeps its offset when the parent
/// moves or turns.
/// </summary>
public class Transform : Component {
    internal Vector3 v3Local;
    internal float fLocalAngle;
    internal List<Transform> lChildren = new List<Transform>();
    Transform tParent;

    float fAngle => tParent == null ? fLocalAngle : tParent.fAngle + fLocalAngle;

    public Transform parent {
        get { return tParent; }
        set
        {
            Vector3 v3World = position;
            float fWorldAngle = fAngle;
            tParent?.lChildren.Remove(this);
            tParent = value;
            tParent?.lChildren.Add(this);
            position = v3World;
            fLocalAngle = fWorldAngle - (tParent == null ? 0 : tParent.fAngle);
        }
    }

    public Vector3 position {
        get { return tParent == null ? v3Local : tParent.position + turn(v3Local, tParent.fAngle); }
        set { v3Local = tParent == null ? value : turn(value - tParent.position, -tParent.fAngle); }
    }

    public Quaternion rotation {
        get { return Quaternion.Euler(new Vector3(0, 0, fAngle)); }
        set { fLocalAngle = value.fAngle - (tParent == null ? 0 : tParent.fAngle); }
    }

    public Vector3 up => turn(Vector3.up, fAngle);

    public void Rotate(Vector3 axis, float angle)
    {
        fLocalAngle += axis.z * angle;
    }

    /// <summary>
    /// Moves in the transform's own space.
    /// </summary>
    public void Translate(float x, float y, float z)
    {
        position += turn(new Vector3(x, y, z), fAngle);
    }

    static Vector3 turn(Vector3 v3, float fDegrees)
    {
        double dRadians = fDegrees * Math.PI / 180;
        float fCos = (float)Math.Cos(dRadians);
        float fSin = (float)Math.Sin(dRadians);
        return new Vector3(v3.x * fCos - v3.y * fSin, v3.x * fSin + v3.y * fCos, v3.z);
    }
}

/// <summary>
/// The engine calls Start, Update and the other messages by name, whatever their access.
/// </summary>
public class MonoBehaviour : Component {
    internal bool bStarted;

    /// <summary>
    /// Runs to the first yield now, then resumes once a frame after Update.
    /// </summary>
    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            Engine.lCoroutines.Add((this, routine));
        }
    }

    public void StopAllCoroutines()
    {
        Engine.lCoroutines.RemoveAll(c => c.mb == this);
    }

    public void Invoke(string methodName, float time)
    {
        Engine.lInvokes.Add((this, methodName, Engine.iFrame + (int)Math.Round(time / Time.deltaTime)));
    }

    public static void print(object message)
    {
        Debug.Log(message);
    }
}

public class WaitForEndOfFrame {
}
}
