// Stand-in for the part of the Unity engine API that the game's scripts call: objects and their
// components. Written for this project from the scripts' calls; it is not Unity.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public static void Destroy(Object obj)
        {
            // Removes the object from the scene at once, where Unity waits until the end of the
            // frame. A component passed here is ignored, while Unity would destroy it.
            Engine.objects.Remove(obj as GameObject);
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public Transform transform;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>()
        {
            // Looks only at this object, unlike Unity, which also searches the children.
            return GetComponent<T>();
        }

        /// <summary>
        /// Calls the method of that name, private ones too, on each script of this object.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            // An object with no method of that name is silently skipped; Unity's default logs an
            // error.
            foreach (MonoBehaviour script in scripts)
            {
                script.Call(methodName, value);
            }
        }

        internal MonoBehaviour[] scripts
        {
            get { return components.OfType<MonoBehaviour>().ToArray(); }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            StartCoroutine(Delay(methodName, time));
        }

        public void StartCoroutine(System.Collections.IEnumerator routine)
        {
            Engine.Resume(routine);
        }

        System.Collections.IEnumerator Delay(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Call(methodName, null);
        }

        internal void Call(string methodName, object value)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
        }
    }
}
