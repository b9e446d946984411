// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject) and the game's Android activity behind it.
// A rewarded video ("AD") is answered as watched: PaySuccess is sent to the object holding SDKManager on the next frame.
// A purchase ("pay") is answered PayFail unless a test sets PurchasesPay. Every other call (login, analytics...) does nothing.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public static bool PurchasesPay = false;

        internal AndroidJavaObject() { }

        public void Call(string methodName, params object[] args)
        {
            if (methodName == "AD") Answer("PaySuccess");
            else if (methodName == "pay") Answer(PurchasesPay ? "PaySuccess" : "PayFail");
        }

        static void Answer(string message)
        {
            Host.Post(() =>
            {
                foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type type = assembly.GetType("SDKManager");
                    Component manager = type == null ? null : Object.FindObjectOfType(type) as Component;
                    if (manager != null) { manager.gameObject.SendMessage(message); return; }
                }
            });
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        readonly string className;

        public AndroidJavaClass(string className) { this.className = className; }

        public T GetStatic<T>(string fieldName)
        {
            object value = className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity" ? new AndroidJavaObject() : null;
            return (T)value;
        }
    }
}
