// Stand-in for UnityEngine.Object (Unity engine): names, instance ids, Instantiate (deep copy of a
// GameObject's serialized fields with references into the copy remapped), deferred Destroy and
// destroyed objects comparing equal to null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private static int nextId;
        private static readonly Dictionary<int, WeakReference<Object>> byId = new Dictionary<int, WeakReference<Object>>();
        /// <summary>
        /// Every id here is positive and counts up from 1. Unity gives objects created at runtime
        /// negative ids.
        /// </summary>
        private readonly int instanceId = ++nextId;
        private string objectName = "";
        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public Object()
        {
            byId[instanceId] = new WeakReference<Object>(this);
        }

        public int GetInstanceID()
        {
            return instanceId;
        }

        internal static Object FindByInstanceID(int id)
        {
            WeakReference<Object> w;
            Object o;
            if (byId.TryGetValue(id, out w) && w.TryGetTarget(out o) && !o.destroyed)
                return o;
            return null;
        }

        public override string ToString()
        {
            // Uses the short type name, as in "Cube (GameObject)". Unity's ToString gives the full
            // name, as in "Cube (UnityEngine.GameObject)".
            return name + " (" + GetType().Name + ")";
        }

        public override bool Equals(object other)
        {
            if (other == null)
                return destroyed;
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return instanceId;
        }

        private static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a), bNull = IsNull(b);
            if (aNull || bNull)
                return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj))
                return;
            World.DestroyLater(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (IsNull(obj))
                return;
            World.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            Component c = target as Component;
            if (c != null)
                go = c.gameObject;
            // A child passed here gets its whole root kept. Unity instead warns that
            // DontDestroyOnLoad only works for root GameObjects, and the child is not kept.
            if (go != null)
                go.transform.root.gameObject.dontDestroyOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in World.LiveObjects())
            {
                if (!go.activeInHierarchy)
                    continue;
                if (go is T)
                    return go as T;
                foreach (Component c in go.components)
                {
                    if (c is T)
                        return c as T;
                }
            }
            return null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject go in World.LiveObjects())
            {
                if (!go.activeInHierarchy)
                    continue;
                // Only components are collected, so FindObjectsOfType<GameObject>() returns an
                // empty array in this stub. Unity returns every active GameObject.
                foreach (Component c in go.components)
                {
                    if (c is T)
                        found.Add(c as T);
                }
            }
            return found.ToArray();
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return Instantiate(original, parent, false);
        }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            return (T)World.Clone(original, go => go.transform.SetParent(parent, worldPositionStays));
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)World.Clone(original, go =>
            {
                go.transform.position = position;
                go.transform.rotation = rotation;
            });
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return (T)World.Clone(original, go =>
            {
                go.transform.SetParent(parent, false);
                go.transform.position = position;
                go.transform.rotation = rotation;
            });
        }

        public static Object Instantiate(Object original)
        {
            return World.Clone(original, null);
        }

        /// <summary>Copies the fields Unity serializes (public or [SerializeField], not static,
        /// not [NonSerialized]) from one object to another, remapping object references.</summary>
        internal static void CopySerialized(object from, object to, Type type, Dictionary<Object, Object> map)
        {
            for (Type t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!IsSerialized(f))
                        continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
            }
        }

        internal static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsNotSerialized)
                return false;
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true))
                return false;
            return IsSerializableType(f.FieldType);
        }

        private static bool IsSerializableType(Type type)
        {
            if (type.IsArray)
                return IsSerializableType(type.GetElementType());
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                return IsSerializableType(type.GetGenericArguments()[0]);
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type))
                return true;
            return (type.Attributes & TypeAttributes.Serializable) != 0 && !typeof(Delegate).IsAssignableFrom(type);
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            // A null field stays null in the copy. Unity's serializer gives a null field of a
            // [Serializable] class a new default instance, and a null array or List an empty one.
            if (value == null)
                return null;
            Object asset = value as Object;
            if (!ReferenceEquals(asset, null))
            {
                Object mapped;
                return map.TryGetValue(asset, out mapped) ? mapped : value;
            }
            Type type = value.GetType();
            if (type.IsPrimitive || type.IsEnum || value is string)
                return value;
            if (type.IsArray)
            {
                Array source = (Array)value;
                Array copy = Array.CreateInstance(type.GetElementType(), source.Length);
                for (int i = 0; i < source.Length; i++)
                    copy.SetValue(CopyValue(source.GetValue(i), map), i);
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                    copy.Add(CopyValue(item, map));
                return copy;
            }
            if (IsSerializableType(type))
            {
                object copy = type.IsValueType ? value : Activator.CreateInstance(type, true);
                CopySerialized(value, copy, type, map);
                return copy;
            }
            return value;
        }
    }
}
