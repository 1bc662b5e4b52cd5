// Stand-in for the game engine (UnityEngine): what Instantiate copies. The whole tree is copied;
// the copy's root is named "name(Clone)" and its children keep their names. Of the game's
// components only what the engine serializes is copied - public fields - while private fields
// start at their defaults; the stand-in's own components keep all their state. References into
// the copied tree point at the copies, others stay; lists, arrays and [Serializable] values are
// copied, not shared; an event keeps only its editor-wired calls, not the listeners added in code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    static class Cloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static T Clone<T>(T original) where T : Object
        {
            if (Object.IsNull(original))
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original is Component c ? c.gameObject : original as GameObject;
            // Only game objects and components can be cloned in this stub; the engine's
            // Instantiate also copies other objects, such as a ScriptableObject.
            if (source == null)
                throw new ArgumentException("Only objects and components can be instantiated here.");

            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<Component> copied = new List<Component>();
            GameObject root = CopyTree(source, null, map, copied);
            root.name = source.name + "(Clone)";
            root.transform.localPosition = source.transform.position;
            root.transform.localRotation = source.transform.rotation;
            root.transform.localScale = source.transform.localScale;
            foreach (Component original2 in copied)
                CopyFields(original2, (Component)map[original2], map);
            EngineHost.AddRoot(root.transform);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map, List<Component> copied)
        {
            GameObject go = new GameObject(source.name, false);
            go.tag = source.tag;
            go.active = source.active;
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            if (parent != null)
            {
                go.transform.parentTransform = parent;
                parent.children.Add(go.transform);
            }
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed)
                    continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(copy);
                map[c] = copy;
                copied.Add(c);
            }
            foreach (Transform child in source.transform.children)
            {
                if (!child.destroyed)
                    CopyTree(child.gameObject, go.transform, map, copied);
            }
            return go;
        }

        static bool IsEngineType(Type t)
        {
            return t.Assembly == typeof(Object).Assembly;
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            if (from is Behaviour b)
                ((Behaviour)to).enabled = b.enabled;
            bool all = IsEngineType(from.GetType());
            for (Type t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour)
                && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(Fields))
                {
                    if (f.IsInitOnly && !all)
                        continue;
                    if (!all && !f.IsPublic && !f.IsDefined(typeof(SerializeField)))
                        continue;
                    if (f.IsDefined(typeof(NonSerializedAttribute)))
                        continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
            }
        }

        static object CopyValue(object value, Dictionary<object, object> map)
        {
            if (value == null)
                return null;
            if (value is Object o)
            {
                object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            Type t = value.GetType();
            if (t.IsValueType || value is string)
                return value;
            if (value is UnityEventBase ev)
            {
                UnityEventBase copy = (UnityEventBase)Activator.CreateInstance(t, true);
                ev.CopyPersistentCalls(copy, target => (Object)CopyValue(target, map));
                return copy;
            }
            if (value is Delegate)
                return null;
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                    copy.SetValue(CopyValue(array.GetValue(i), map), i);
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)value)
                    list.Add(CopyValue(item, map));
                return list;
            }
            if (t.IsDefined(typeof(SerializableAttribute), false))
            {
                object copy = Activator.CreateInstance(t, true);
                CopyFields(value, copy, map);
                return copy;
            }
            // Other reference values, such as a Dictionary, become null here, while the engine
            // leaves a field it does not serialize as the copy's constructor and field
            // initializers set it.
            return null;
        }
    }
}
