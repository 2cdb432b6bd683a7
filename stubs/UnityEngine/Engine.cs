// Stand-in for the Unity engine: the frame loop, input, time, logging, saved preferences and scene
// loading. It is not Unity's code. Engine is the little the host needs to drive it: it registers the
// scene builders and plays one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public enum KeyCode { A, D, E, S, W, UpArrow, DownArrow, RightArrow, LeftArrow, Mouse0 }

public static class Input {
    static HashSet<KeyCode> hsHeld = new HashSet<KeyCode>();
    static HashSet<KeyCode> hsDown = new HashSet<KeyCode>();

    public static Vector3 mousePosition { get; internal set; }

    public static bool GetKey(KeyCode key) => hsHeld.Contains(key);

    /// <summary>
    /// True only in the frame the key goes down.
    /// </summary>
    public static bool GetKeyDown(KeyCode key) => hsDown.Contains(key);

    internal static void setFrame(ICollection<KeyCode> cHeld, bool bClick)
    {
        hsDown = new HashSet<KeyCode>(cHeld);
        hsDown.ExceptWith(hsHeld);
        hsHeld = new HashSet<KeyCode>(cHeld);
        if (bClick)
        {
            hsDown.Add(KeyCode.Mouse0);
        }
    }
}

/// <summary>
/// One frame is 0.02 s of game time, or captureDeltaTime where that is set; the fixed step still
/// runs once a frame.
/// </summary>
public static class Time {
    public static float captureDeltaTime;
    public static float deltaTime => captureDeltaTime > 0 ? captureDeltaTime : 0.02f;
}

public static class Debug {
    public static void Log(object message)
    {
        Console.WriteLine(message);
    }

    public static void LogError(object message)
    {
        Console.WriteLine("ERROR: " + message);
    }

    public static void DrawLine(Vector3 start, Vector3 end, Color color)
    {
    }
}

/// <summary>
/// Kept in memory while the program runs; a missing key reads 0.
/// </summary>
public static class PlayerPrefs {
    static Dictionary<string, int> dInts = new Dictionary<string, int>();

    public static int GetInt(string key) => dInts.TryGetValue(key, out int iValue) ? iValue : 0;

    public static void SetInt(string key, int value)
    {
        dInts[key] = value;
    }

    public static void DeleteAll()
    {
        dInts.Clear();
    }
}

public static class Application {
    public static int loadedLevel { get; internal set; }

    /// <summary>
    /// The scene changes at the end of the frame.
    /// </summary>
    public static void LoadLevel(int index)
    {
        Engine.iPendingScene = index;
    }

    public static void LoadLevel(string name)
    {
        Engine.iPendingScene = Engine.dSceneNames[name];
    }
}

public static class Engine {
    internal static List<GameObject> lObjects = new List<GameObject>();
    internal static List<GameObject> lDestroy = new List<GameObject>();
    internal static List<(MonoBehaviour mb, IEnumerator e)> lCoroutines = new List<(MonoBehaviour, IEnumerator)>();
    internal static List<(MonoBehaviour mb, string sMethod, int iDue)> lInvokes = new List<(MonoBehaviour, string, int)>();
    internal static Dictionary<string, int> dSceneNames = new Dictionary<string, int>();
    internal static int iPendingScene = -1;
    internal static int iFrame;
    static Dictionary<int, Action> dSceneBuilders = new Dictionary<int, Action>();
    static List<(Collider2D, Collider2D)> lTouching = new List<(Collider2D, Collider2D)>();

    public static void addScene(int iIndex, string sName, Action aBuild)
    {
        dSceneBuilders[iIndex] = aBuild;
        dSceneNames[sName] = iIndex;
    }

    /// <summary>
    /// A GameObject in no scene, to be copied with Instantiate.
    /// </summary>
    public static GameObject prefab(string sName)
    {
        return new GameObject(sName) { bPrefab = true };
    }

    /// <summary>
    /// The active objects of the loaded scene, in the order they were made.
    /// </summary>
    public static List<GameObject> scene()
    {
        return lObjects.Where(go => go.inScene && go.activeInHierarchy).ToList();
    }

    /// <summary>
    /// Destroys every object of the old scene and builds the new one; statics and PlayerPrefs live
    /// on.
    /// </summary>
    public static void loadScene(int iIndex)
    {
        foreach (GameObject go in lObjects)
        {
            go.bDestroyed = true;
        }
        lObjects.Clear();
        lDestroy.Clear();
        lCoroutines.Clear();
        lInvokes.Clear();
        lTouching.Clear();
        iPendingScene = -1;
        Application.loadedLevel = iIndex;
        dSceneBuilders[iIndex]();
    }

    /// <summary>
    /// One frame with these keys held; a click is a screen point where the left button goes down
    /// and up, and a pressed UI button gets its message.
    /// </summary>
    public static void frame(ICollection<KeyCode> cHeld, Vector3? v3Click = null, GameObject goButton = null, string sMessage = null)
    {
        iFrame++;
        Input.setFrame(cHeld, v3Click.HasValue);
        foreach (MonoBehaviour mb in behaviours())
        {
            if (!mb.bStarted && mb.gameObject.activeInHierarchy)
            {
                mb.bStarted = true;
                send(mb, "Start");
            }
        }
        everyStarted("FixedUpdate");
        touch();
        if (v3Click.HasValue)
        {
            Input.mousePosition = v3Click.Value;
            Vector2 v2World = Camera.main.ScreenToWorldPoint(v3Click.Value);
            Collider2D cClicked = colliders().FirstOrDefault(c => c.holds(v2World));
            if (cClicked != null)
            {
                cClicked.gameObject.SendMessage("OnMouseDown");
                cClicked.gameObject.SendMessage("OnMouseUp");
            }
        }
        if (goButton && goButton.activeInHierarchy)
        {
            goButton.SendMessage(sMessage);
        }
        everyStarted("Update");
        foreach ((MonoBehaviour mb, IEnumerator e) coroutine in lCoroutines.ToList())
        {
            if (!coroutine.mb || !coroutine.mb.gameObject.activeInHierarchy || !coroutine.e.MoveNext())
            {
                lCoroutines.Remove(coroutine);
            }
        }
        foreach ((MonoBehaviour mb, string sMethod, int iDue) invoke in lInvokes.Where(i => i.iDue <= iFrame).ToList())
        {
            lInvokes.Remove(invoke);
            if (invoke.mb)
            {
                send(invoke.mb, invoke.sMethod);
            }
        }
        foreach (GameObject go in lDestroy)
        {
            go.transform.parent?.lChildren.Remove(go.transform);
            destroy(go);
        }
        lDestroy.Clear();
        if (iPendingScene >= 0)
        {
            loadScene(iPendingScene);
        }
    }

    public static void quit()
    {
        foreach (MonoBehaviour mb in behaviours())
        {
            send(mb, "OnApplicationQuit");
        }
    }

    internal static List<Collider2D> colliders()
    {
        return scene().SelectMany(go => go.lComponents.OfType<Collider2D>()).ToList();
    }

    /// <summary>
    /// Calls the component's method of that name, whatever its access; what it throws is logged,
    /// and the frame goes on.
    /// </summary>
    internal static void send(Component c, string sMethod, object oArgument = null)
    {
        MethodInfo mi = c.GetType().GetMethod(sMethod, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (mi == null)
        {
            return;
        }
        try
        {
            mi.Invoke(c, mi.GetParameters().Length == 0 ? null : new[] { oArgument });
        }
        catch (TargetInvocationException e)
        {
            Debug.LogError(e.InnerException);
        }
    }

    static List<MonoBehaviour> behaviours()
    {
        return scene().SelectMany(go => go.lComponents.OfType<MonoBehaviour>()).ToList();
    }

    static void everyStarted(string sMethod)
    {
        foreach (MonoBehaviour mb in behaviours())
        {
            if (mb.bStarted && mb.gameObject.activeInHierarchy)
            {
                send(mb, sMethod);
            }
        }
    }

    /// <summary>
    /// Boxes that begin to overlap, one of them a trigger, get OnTriggerEnter2D, and
    /// OnTriggerExit2D when they part.
    /// </summary>
    static void touch()
    {
        List<Collider2D> lColliders = colliders();
        List<(Collider2D, Collider2D)> lNow = new List<(Collider2D, Collider2D)>();
        for (int i = 0; i < lColliders.Count; i++)
        {
            for (int j = i + 1; j < lColliders.Count; j++)
            {
                Collider2D a = lColliders[i];
                Collider2D b = lColliders[j];
                if (a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger) && a.overlaps(b))
                {
                    lNow.Add((a, b));
                }
            }
        }
        foreach ((Collider2D a, Collider2D b) in lNow.Except(lTouching).ToList())
        {
            tell(a, b, "OnTriggerEnter2D");
        }
        foreach ((Collider2D a, Collider2D b) in lTouching.Except(lNow).ToList())
        {
            tell(a, b, "OnTriggerExit2D");
        }
        lTouching = lNow;
    }

    static void tell(Collider2D a, Collider2D b, string sMethod)
    {
        foreach ((Collider2D cOwn, Collider2D cOther) in new[] { (a, b), (b, a) })
        {
            if (cOwn)
            {
                foreach (MonoBehaviour mb in cOwn.gameObject.lComponents.OfType<MonoBehaviour>().ToList())
                {
                    send(mb, sMethod, cOther);
                }
            }
        }
    }

    static void destroy(GameObject go)
    {
        go.bDestroyed = true;
        lObjects.Remove(go);
        foreach (Transform tChild in go.transform.lChildren)
        {
            destroy(tChild.gameObject);
        }
    }
}
}
