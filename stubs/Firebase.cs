// Stand-in for Firebase Analytics (Firebase.Analytics): an analytics service. The events and user
// properties it receives are kept in lists the tests read.
using System.Collections.Generic;

namespace Firebase.Analytics
{
    public class Parameter
    {
        public readonly string name;
        public readonly object value;

        public Parameter(string parameterName, string parameterValue)
        {
            name = parameterName;
            value = parameterValue;
        }

        public Parameter(string parameterName, long parameterValue)
        {
            name = parameterName;
            value = parameterValue;
        }

        public Parameter(string parameterName, double parameterValue)
        {
            name = parameterName;
            value = parameterValue;
        }
    }

    public class LoggedEvent
    {
        public string name;
        public Parameter[] parameters;
    }

    public static class FirebaseAnalytics
    {
        public const string EventAppOpen = "app_open";

        public static readonly List<LoggedEvent> loggedEvents = new List<LoggedEvent>();
        public static readonly Dictionary<string, string> userProperties = new Dictionary<string, string>();
        public static string currentScreen { get; private set; }

        public static void LogEvent(string name, params Parameter[] parameters)
        {
            loggedEvents.Add(new LoggedEvent { name = name, parameters = parameters });
        }

        public static void LogEvent(string name, string parameterName, string parameterValue)
        {
            LogEvent(name, new Parameter(parameterName, parameterValue));
        }

        public static void LogEvent(string name, string parameterName, long parameterValue)
        {
            LogEvent(name, new Parameter(parameterName, parameterValue));
        }

        public static void LogEvent(string name, string parameterName, double parameterValue)
        {
            LogEvent(name, new Parameter(parameterName, parameterValue));
        }

        public static void SetUserProperty(string name, string property)
        {
            // A null value is stored under the name here; Firebase Analytics removes the property
            // instead.
            userProperties[name] = property;
        }

        /// <summary>
        /// screenClass is dropped; Firebase Analytics records it along with the name.
        /// </summary>
        public static void SetCurrentScreen(string screenName, string screenClass)
        {
            currentScreen = screenName;
        }
    }
}
