// Stands in for the Unity engine's Java bridge and the device side of the platform SDK: a plain device that signs in a local user and never takes a payment.
using System;
using System.Collections;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public string className { get; private set; }
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }
        public void Call(string methodName, params object[] args) { Device.Call(methodName, args); }
        public T Call<T>(string methodName, params object[] args) { return Answer<T>(methodName, Device.Call(methodName, args)); }
        public void CallStatic(string methodName, params object[] args) { }
        public T CallStatic<T>(string methodName, params object[] args) { return Answer<T>(methodName, null); }
        public T Get<T>(string fieldName) { return Answer<T>(fieldName, null); }
        public T GetStatic<T>(string fieldName) { return Answer<T>(fieldName, null); }
        T Answer<T>(string name, object value)
        {
            if (typeof(AndroidJavaObject).IsAssignableFrom(typeof(T))) return (T)(object)new AndroidJavaObject(className + "." + name);
            return value is T ? (T)value : default(T);
        }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    // The game's activity: its SDK answers by messages to GlobalStaticObject on the next frame, as the device's UnitySendMessage does.
    // The message is a JSON object with "result" (0 success, 1 failed) and, for a sign-in, "userId" (GAME_USER, else "local1").
    static class Device
    {
        const string VersionCode = "1", VersionName = "1.0", PackageName = "com.cardrpg.client";

        internal static object Call(string method, object[] args)
        {
            switch (method)
            {
                case "initSDK": Send("InitSDK", Result(0, null)); break;
                case "login": Send("Login", Result(0, User())); break;
                case "logout": Send("Logout", Result(0, null)); break;
                case "exit": Send("ExitSDK", Result(0, null)); break;
                case "pay": Send("Pay", Result(1, null)); break;
                case "getVerCode": return VersionCode;
                case "getVersName": return VersionName;
                case "getPacName": return PackageName;
                case "getSDCardUrl": return SdCard();
            }
            return null;
        }

        static string User()
        {
            string user = Environment.GetEnvironmentVariable("GAME_USER");
            return string.IsNullOrEmpty(user) ? "local1" : user;
        }

        static string Result(int result, string userId)
        {
            return "{\"result\":" + result + (userId == null ? "" : ",\"userId\":" + JsonSerializer.Serialize(userId)) + "}";
        }

        // the external storage, holding the expansion file the store installs with the app
        static string SdCard()
        {
            string sd = Path.Combine(Application.persistentDataPath, "sdcard");
            string obb = Path.Combine(sd, "Android", "obb", PackageName);
            Directory.CreateDirectory(obb);
            string file = Path.Combine(obb, "main." + VersionCode + "." + PackageName + ".obb");
            if (!File.Exists(file)) File.WriteAllBytes(file, new byte[0]);
            return sd;
        }

        static void Send(string method, string message)
        {
            GameObject receiver = GameObject.Find("GlobalStaticObject");
            MonoBehaviour owner = receiver == null ? null : receiver.GetComponent<MonoBehaviour>();
            if (owner == null) { Debug.LogWarning("SDK message " + method + " has no receiver"); return; }
            Engine.StartRoutine(owner, Deliver(receiver, method, message), method);
        }

        static IEnumerator Deliver(GameObject receiver, string method, string message)
        {
            yield return null;
            receiver.SendMessage(method, message, SendMessageOptions.DontRequireReceiver);
        }
    }
}
