// Stand-in for the plain Unity engine types that the game's scripts call: rendering, physics
// messages, sound, time, logs and the store address. Each prints what a player would notice.
// It is not Unity.
using System;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public Material[] materials;
    }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red
        {
            get { return new Color(1, 0, 0, 1); }
        }

        public override string ToString()
        {
            return $"RGBA({r}, {g}, {b}, {a})";
        }
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Collider : Component
    {
    }

    public class Rigidbody : Component
    {
    }

    public class AudioSource : Behaviour
    {
        public void Play()
        {
            Console.WriteLine("sound: " + gameObject.name);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Console.WriteLine("open: " + url);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine("log: " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("error: " + message);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Both loads replace the loaded scene at the end of the frame.
    /// </summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.nextScene = sceneName;
        }

        public static void LoadSceneAsync(string sceneName)
        {
            Engine.nextScene = sceneName;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
    }

    public class Button : Behaviour
    {
        public bool interactable = true;

        /// <summary>
        /// What the host wires to the button, as a scene's onClick list would.
        /// </summary>
        public Action onClick;
    }
}
