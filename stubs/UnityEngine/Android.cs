// Stand-in for Unity's Android bridge (the device, not available here): each call prints what it receives; a Java object asked for is a stand-in of its own, anything else default.
using System;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected readonly string className;
        public AndroidJavaObject(string className, params object[] args) { this.className = className; Print("new", args); }
        internal AndroidJavaObject(string className, bool quiet) { this.className = className; }
        protected void Print(string what, object[] args) =>
            Debug.Log($"{GetType().Name}({className}).{what}({string.Join(", ", (args ?? Array.Empty<object>()).Select(a => a is AndroidJavaObject j ? j.className : a?.ToString() ?? "null"))})");
        public void Call(string methodName, params object[] args) => Print(methodName, args);
        public void CallStatic(string methodName, params object[] args) => Print(methodName, args);
        public T GetStatic<T>(string fieldName) { Print(fieldName, null); return Answer<T>(fieldName); }
        T Answer<T>(string name) => typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + name, true) : default;
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, true) { Print("class", null); }
    }
}
