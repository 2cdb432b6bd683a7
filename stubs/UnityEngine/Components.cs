// Stand-in for the Unity engine: sprites, renderers, UI images and animators, which keep what they
// are given so the host can show it. Art is missing: a Sprite is only its name. It is not Unity's
// code.
namespace UnityEngine {

public class Sprite : Object {
}

public class SpriteRenderer : Component {
    public Sprite sprite;
}

public class Animator : Component {
    /// <summary>
    /// The state last played, for the host to show.
    /// </summary>
    public string sState { get; private set; }

    public void Play(string stateName)
    {
        sState = stateName;
    }
}
}

namespace UnityEngine.UI {

public class Image : Component {
    public Sprite sprite;
}
}
