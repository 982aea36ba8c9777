// Stand-in for Firebase Analytics (Firebase.Analytics): each event is printed, nothing is sent.
using System;

namespace Firebase.Analytics
{
    public class Parameter
    {
        internal string name, value;

        public Parameter(string parameterName, string parameterValue)
        {
            name = parameterName;
            value = parameterValue;
        }
    }

    public static class FirebaseAnalytics
    {
        public const string EventSelectContent = "select_content";
        public const string ParameterItemId = "item_id";
        public const string ParameterItemName = "item_name";

        public static void LogEvent(string name, string parameterName, string parameterValue)
        {
            LogEvent(name, new Parameter(parameterName, parameterValue));
        }

        public static void LogEvent(string name, params Parameter[] parameters)
        {
            string line = "Analytics " + name;
            foreach (Parameter p in parameters)
            {
                line += " " + p.name + "=" + p.value;
            }
            Console.WriteLine(line);
        }
    }
}
