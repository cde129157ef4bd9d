// Stand-in for Unity's bridge to the game's Android activity (ads, SDK). The activity is not here: each
// call is written as "android: METHOD(args)" and kept in order in `calls`, and it answers the default
// value. It never calls back, so no ad plays and nothing is paid by itself.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        /// <summary>
        /// Every call made to the activity, as "METHOD(args)".
        /// </summary>
        public static readonly List<string> calls = new List<string>();

        public void Call(string methodName, params object[] args)
        {
            Call<object>(methodName, args);
        }

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            string call = methodName + "(" + string.Join(", ", args) + ")";
            calls.Add(call);
            Console.WriteLine("android: " + call);
            return default;
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            return (FieldType)(object)new AndroidJavaObject();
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
