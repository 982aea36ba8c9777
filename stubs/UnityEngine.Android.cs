// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject) and the device behind it:
// only UnityPlayer.currentActivity and the light-sensor plug-in com.library.lightsensorlast.Sensor
// (initSensor, startSensor, stopSensor, getLux). getLux returns the reading the host set in lux;
// at the start there is no sensor, which reads negative.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        /// <summary>The sensor's reading, set by the host; negative means no sensor.</summary>
        public static float lux = -1;
        readonly string className;
        bool running;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            if (className != "com.library.lightsensorlast.Sensor")
            {
                throw new Exception("AndroidJavaException: java.lang.ClassNotFoundException: " + className);
            }
            running = methodName == "startSensor" || (running && methodName != "stopSensor");
            Console.WriteLine("Sensor " + methodName);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return (T)(object)(running ? lux : -1f);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        public T GetStatic<T>(string fieldName)
        {
            return (T)(object)new AndroidJavaObject("com.unity3d.player.UnityActivity");
        }
    }
}
