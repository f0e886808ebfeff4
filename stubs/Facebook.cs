// Stand-in for the Facebook SDK (Facebook.Unity): an analytics service. Init calls its callback
// once initialised; the events it receives are kept in a list the tests read.
using System.Collections.Generic;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public class LoggedEvent
    {
        public string name;
        public float? value;
        public Dictionary<string, object> parameters;
    }

    public static class FB
    {
        public static readonly List<LoggedEvent> loggedEvents = new List<LoggedEvent>();

        public static bool IsInitialized { get; private set; }

        public static int activations { get; private set; }

        public static void Init(InitDelegate onInitComplete = null)
        {
            IsInitialized = true;
            if (onInitComplete != null)
                onInitComplete();
        }

        public static void ActivateApp()
        {
            activations++;
        }

        /// <summary>
        /// Both logging calls only add to loggedEvents, unlike the Facebook SDK, which sends each
        /// event to Facebook.
        /// </summary>
        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
        {
            loggedEvents.Add(new LoggedEvent { name = logEvent, value = valueToSum, parameters = parameters });
        }

        public static void LogPurchase(float logPurchase, string currency = null, Dictionary<string, object> parameters = null)
        {
            loggedEvents.Add(new LoggedEvent { name = "fb_mobile_purchase", value = logPurchase, parameters = parameters });
        }
    }
}
