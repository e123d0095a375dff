// Stand-in for the Unity engine (not Unity's code): UI, events and scenes.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Text : Component
    {
        public string text;
    }

    public class Button : Component
    {
        public Events.UnityEvent onClick = new();
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction calls;

        public void AddListener(UnityAction call) => calls += call;

        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static readonly Dictionary<string, System.Action> scenes = new();
        internal static string loading;

        // the host's layout of a scene, run when the scene is loaded
        public static void Register(string sceneName, System.Action build) => scenes[sceneName] = build;

        // replaces the scene at the end of the frame
        public static void LoadScene(string sceneName) => loading = sceneName;
    }
}
