// Stand-in for Unity's engine services (Unity engine): Time, Input, Debug (to standard output),
// Application, Screen, PlayerPrefs (in memory) and JsonUtility (Unity's field rules, handed on to
// Newtonsoft.Json).
using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static int frameCount { get; private set; }

        internal static void Advance(float seconds)
        {
            deltaTime = seconds * timeScale;
            time += deltaTime;
            frameCount++;
        }

        internal static void Reset()
        {
            timeScale = 1f;
            time = deltaTime = 0f;
            frameCount = 0;
        }
    }

    /// <summary>
    /// The numbers behind these values differ from Unity's KeyCode, so casts to int or saved values
    /// won't match.
    /// </summary>
    public enum KeyCode
    {
        None,
        Escape,
        Space,
        Return,
        L
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static readonly List<KeyCode> stagedKeys = new List<KeyCode>();
        internal static readonly List<int> stagedButtons = new List<int>();
        internal static readonly List<Touch> stagedTouches = new List<Touch>();
        private static readonly List<KeyCode> keys = new List<KeyCode>();
        private static readonly List<int> buttons = new List<int>();
        private static readonly List<Touch> touchList = new List<Touch>();

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKeyDown(KeyCode key)
        {
            return keys.Contains(key);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return buttons.Contains(button);
        }

        public static int touchCount
        {
            get { return touchList.Count; }
        }

        public static Touch GetTouch(int index)
        {
            return touchList[index];
        }

        internal static void BeginFrame()
        {
            keys.AddRange(stagedKeys);
            buttons.AddRange(stagedButtons);
            touchList.AddRange(stagedTouches);
            stagedKeys.Clear();
            stagedButtons.Clear();
            stagedTouches.Clear();
        }

        internal static void EndFrame()
        {
            keys.Clear();
            buttons.Clear();
            touchList.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public static class Application
    {
        /// <summary>
        /// Setting it changes nothing here; in Unity it caps the frame rate.
        /// </summary>
        public static int targetFrameRate = -1;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed and writable here; Unity's Screen.width and height are read-only and follow the
        /// real window.
        /// </summary>
        public static int width = 1080;
        public static int height = 1920;
    }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            object v;
            return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            object v;
            return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            values[key] = value;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            object v;
            return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            values.Remove(key);
        }

        public static void DeleteAll()
        {
            values.Clear();
        }

        /// <summary>
        /// Does nothing, and every value is lost when the process ends; Unity writes PlayerPrefs to
        /// disk.
        /// </summary>
        public static void Save()
        {
        }
    }

    public static class JsonUtility
    {
        private class UnityFieldResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                List<MemberInfo> members = new List<MemberInfo>();
                for (Type t = objectType; t != null && t != typeof(object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (Object.IsSerialized(f))
                            members.Add(f);
                    }
                }
                return members;
            }

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty p = base.CreateProperty(member, memberSerialization);
                p.Readable = true;
                p.Writable = true;
                return p;
            }
        }

        /// <summary>Unity writes an object reference as its instance id and reads it back to the
        /// same live object.</summary>
        private class ObjectReferenceConverter : JsonConverter
        {
            public override bool CanConvert(Type objectType)
            {
                return typeof(Object).IsAssignableFrom(objectType);
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                writer.WriteStartObject();
                writer.WritePropertyName("instanceID");
                writer.WriteValue(value == null || (Object)value == null ? 0 : ((Object)value).GetInstanceID());
                writer.WriteEndObject();
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                if (reader.TokenType == JsonToken.Null)
                    return null;
                Newtonsoft.Json.Linq.JObject o = Newtonsoft.Json.Linq.JObject.Load(reader);
                return Object.FindByInstanceID((int)o["instanceID"]);
            }
        }

        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            Converters = { new ObjectReferenceConverter() },
            ContractResolver = new UnityFieldResolver(),
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            ObjectCreationHandling = ObjectCreationHandling.Replace
        };

        public static string ToJson(object obj)
        {
            return JsonConvert.SerializeObject(obj, settings);
        }

        /// <summary>
        /// Unity's FromJson throws for types derived from UnityEngine.Object and requires
        /// FromJsonOverwrite for them; this one hands any type to Newtonsoft.Json.
        /// </summary>
        public static T FromJson<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json, settings);
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            JsonConvert.PopulateObject(json, objectToOverwrite, settings);
        }
    }
}
