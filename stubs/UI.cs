// Stand-in for the Unity engine's UI components (UnityEngine.UI) and scene loading
// (UnityEngine.SceneManagement): the members the game's scripts and the start call.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    /// <summary>
    /// A clickable button; the host wires onClick to a script's handler, as a scene does.
    /// </summary>
    public class Button : Behaviour
    {
        public Action onClick;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The host registers each scene's builder under its build index.
        /// </summary>
        public static readonly Dictionary<int, Action> sceny = new Dictionary<int, Action>();

        /// <summary>
        /// The switch comes at the end of the frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Silnik.nastepnaScena = sceneBuildIndex;
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            return Silnik.operacja = new AsyncOperation { scena = sceneBuildIndex };
        }
    }
}
