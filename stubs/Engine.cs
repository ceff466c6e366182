// Stand-in for the Unity engine's frame loop and scene loading, which the host drives: the
// objects of the loaded scene, their Awake, Start and Update, and coroutines and Invokes counted
// in game time (real time times Time.timeScale). It is not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// The objects of the loaded scene.
        /// </summary>
        public static readonly List<GameObject> objects = new List<GameObject>();

        /// <summary>
        /// What the host builds for each scene name.
        /// </summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        internal static string nextScene;
        static readonly List<(IEnumerator routine, double due)> routines = new List<(IEnumerator, double)>();
        static double time;

        /// <summary>
        /// Runs one frame that lasts that many seconds of real time. Returns whether a scene was
        /// loaded at its end; the new scene's scripts start in the next frame.
        /// </summary>
        public static bool Frame(float seconds)
        {
            time += seconds * Time.timeScale;
            // Objects shown by an Awake or Start get theirs before any Update.
            while (Each(script => !script.awoken, script => script.awoken = true, "Awake") | Each(script => script.enabled && !script.started, script => script.started = true, "Start"))
            {
            }
            Each(script => script.enabled && script.started, script => { }, "Update");
            foreach (var waiting in routines.Where(waiting => waiting.due <= time + 1e-6).ToList())
            {
                routines.Remove(waiting);
                Resume(waiting.routine);
            }
            return LoadNextScene();
        }

        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                routines.Add((routine, time + (wait == null ? 0 : wait.seconds)));
            }
        }

        static bool Each(Func<MonoBehaviour, bool> due, Action<MonoBehaviour> mark, string message)
        {
            bool called = false;
            foreach (MonoBehaviour script in objects.ToArray().SelectMany(o => o.scripts))
            {
                if (script.gameObject.activeSelf && objects.Contains(script.gameObject) && due(script))
                {
                    mark(script);
                    script.Call(message, null);
                    called = true;
                }
            }
            return called;
        }

        static bool LoadNextScene()
        {
            string name = nextScene;
            if (name == null)
            {
                return false;
            }
            nextScene = null;
            objects.Clear();
            routines.Clear();
            Console.WriteLine("scene " + name);
            scenes[name]();
            return true;
        }
    }
}
