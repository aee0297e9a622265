// Stand-in for the Unity engine's Android bridge and for the Java side behind it: the game's
// activity (Leaderboard, Submit, Reklame) and the ad plugin (showAd, hideAd). Those ad and sign-in
// services are not rebuilt: each Call only prints the object's class, the method and its arguments.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        protected readonly string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Debug.Log("Java " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        /// <summary>The static field's object, such as the game's activity for "currentActivity".</summary>
        public FieldType GetStatic<FieldType>(string fieldName)
        {
            return (FieldType)(object)new AndroidJavaObject(className + "." + fieldName);
        }
    }
}
