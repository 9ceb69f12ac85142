// Stand-in for Unity's serializer, in the two places the scripts rely on it: a component's public and
// [SerializeField] fields are never null (strings, lists, arrays and [Serializable] classes get empty
// ones), and Instantiate points a copy's references to objects inside the copied tree at their copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    static class Serializer
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        static IEnumerable<FieldInfo> ScriptFields(Type type)
        {
            for (var t = type; t != null && t.Assembly != typeof(Serializer).Assembly && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(Fields))
                    yield return f;
        }

        static bool Serialized(FieldInfo f) =>
            (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly && !f.IsNotSerialized;

        static bool SerializableClass(Type t) =>
            t.IsClass && !typeof(Object).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false)
            && t.GetConstructor(Type.EmptyTypes) != null;

        internal static void Fill(object target, int depth)
        {
            if (depth > 7) return;
            foreach (var f in ScriptFields(target.GetType()))
            {
                if (!Serialized(f)) continue;
                var type = f.FieldType;
                var value = f.GetValue(target);
                if (type == typeof(string)) { if (value == null) f.SetValue(target, ""); }
                else if (type.IsArray)
                {
                    if (value == null) f.SetValue(target, Array.CreateInstance(type.GetElementType(), 0));
                    else FillItems((IEnumerable)value, depth);
                }
                else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                {
                    if (value == null) f.SetValue(target, Activator.CreateInstance(type));
                    else FillItems((IEnumerable)value, depth);
                }
                else if (SerializableClass(type))
                {
                    if (value == null) f.SetValue(target, value = Activator.CreateInstance(type));
                    Fill(value, depth + 1);
                }
            }
        }

        static void FillItems(IEnumerable items, int depth)
        {
            foreach (var item in items)
                if (item != null && SerializableClass(item.GetType())) Fill(item, depth + 1);
        }

        internal static void Remap(Component copy, Dictionary<object, object> map)
        {
            // Every instance field is remapped, whether serialized or not, and arrays and lists
            // are replaced with fresh ones. References held inside [Serializable] class fields are
            // left pointing at the originals, which Unity's Instantiate would redirect to the
            // copies.
            foreach (var f in ScriptFields(copy.GetType()))
            {
                var value = f.GetValue(copy);
                if (value is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(copy, mapped);
                else if (value is Array a)
                {
                    var array = (Array)a.Clone();
                    for (int i = 0; i < array.Length; i++)
                        if (array.GetValue(i) is Object item && map.TryGetValue(item, out var m)) array.SetValue(m, i);
                    f.SetValue(copy, array);
                }
                else if (value is IList list && f.FieldType.IsGenericType)
                {
                    var fresh = (IList)Activator.CreateInstance(f.FieldType);
                    foreach (var item in list) fresh.Add(item is Object io && map.TryGetValue(io, out var m) ? m : item);
                    f.SetValue(copy, fresh);
                }
            }
        }
    }
}
