// Stand-in for Unity's Android Java bridge, with no JVM: an object keeps the calls made on it,
// and what reaches the device (a toast shown, an activity started) is printed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject
    {
        readonly string className;
        readonly object[] args;
        readonly List<(string method, object[] args)> calls = new List<(string, object[])>();

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            this.args = args;
        }

        public override string ToString() => className == "java.lang.String" ? (string)args[0] : className;

        public void Call(string methodName, params object[] args)
        {
            calls.Add((methodName, args));
            if (methodName == "runOnUiThread") ((AndroidJavaRunnable)args[0])();
            if (methodName == "show") Debug.Log("Toast: " + this.args[1]);
            if (methodName == "startActivity") Debug.Log("Android: start activity " + args[0] + " " + ((AndroidJavaObject)args[0]).Calls());
        }

        string Calls() => string.Join(", ", calls.Select(c => c.method + "(" + string.Join(", ", c.args) + ")"));

        /// <summary>An intent's set and put calls give the intent back; other calls give a new object.</summary>
        public T Call<T>(string methodName, params object[] args)
        {
            calls.Add((methodName, args));
            return (T)(object)(methodName.StartsWith("set") || methodName.StartsWith("put") ? this : new AndroidJavaObject(methodName));
        }

        public T CallStatic<T>(string methodName, params object[] args) => (T)(object)new AndroidJavaObject(className, args);

        public T GetStatic<T>(string fieldName)
        {
            if (typeof(T) == typeof(string)) return (T)(object)fieldName;
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(fieldName);
            return default;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
