// Stand-in for the Android activity around the game, which the scripts reach through Unity's
// AndroidJavaClass and AndroidJavaObject to ask for ads by method name. It is an ad service and
// is not rebuilt: it prints "activity: NAME", keeps the names called in order, and shows no ad
// and grants nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        /// <summary>
        /// The activity's methods that were called, in order.
        /// </summary>
        public static readonly List<string> calls = new List<string>();

        public T GetStatic<T>(string fieldName)
        {
            return (T)(object)new AndroidJavaObject();
        }

        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine("activity: " + methodName);
            calls.Add(methodName);
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
        }
    }
}
