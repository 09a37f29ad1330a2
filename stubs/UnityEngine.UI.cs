// Part of the stand-in for the Unity engine (see UnityEngine.cs).
namespace UnityEngine.UI
{
    public class Button : Component
    {
        public UnityEvent onClick = new();
    }

    public class Text : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Loads at once, unlike Unity, where LoadScene completes in the next frame.
        /// </summary>
        public static void LoadScene(string scene) => Engine.Load(scene);
    }
}
