// Stands in for the Unity engine's Java bridge: a plain device where every call is accepted and answers nothing.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public string className { get; private set; }
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }
        public void Call(string methodName, params object[] args) { }
        public T Call<T>(string methodName, params object[] args) { return Answer<T>(methodName); }
        public void CallStatic(string methodName, params object[] args) { }
        public T CallStatic<T>(string methodName, params object[] args) { return Answer<T>(methodName); }
        public T Get<T>(string fieldName) { return Answer<T>(fieldName); }
        public T GetStatic<T>(string fieldName) { return Answer<T>(fieldName); }
        T Answer<T>(string name)
        {
            if (typeof(AndroidJavaObject).IsAssignableFrom(typeof(T))) return (T)(object)new AndroidJavaObject(className + "." + name);
            return default(T);
        }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
