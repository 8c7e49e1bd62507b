// Stand-in for the Unity engine: the base of every engine object, with Unity's null rule (a
// destroyed object compares equal to null), Destroy, DontDestroyOnLoad and Instantiate.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }

        public static void DontDestroyOnLoad(Object target)
        {
            Component component = target as Component;
            GameObject go = component != null ? component.gameObject : target as GameObject;
            // Here the root of the target's hierarchy is kept even when the target is a child,
            // while Unity accepts only root objects and warns for others.
            go.transform.root.gameObject.kept = true;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            // Only a GameObject can be copied here, and a component original throws on this cast,
            // while Unity also clones from a component and returns the copy's matching component.
            var source = (GameObject)(Object)original;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (Object clone in new List<Object>(map.Values))
                if (clone is Component) Remap(clone, map);
            Engine.Woken(copy);
            return (T)map[original];
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Instantiate(original);
            Transform t = ((GameObject)(Object)copy).transform;
            t.position = position;
            t.localEulerAngles = rotation.eulerAngles;
            return copy;
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name);
            go.tag = source.tag;
            go.activeSelf = source.activeSelf;
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localEulerAngles = source.transform.localEulerAngles;
            go.transform.localScale = source.transform.localScale;
            if (parent != null) go.transform.SetParent(parent);
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                var clone = (Component)c.MemberwiseClone();
                clone.gameObject = go;
                if (clone is MonoBehaviour) ((MonoBehaviour)clone).Fresh();
                go.components.Add(clone);
                map[c] = clone;
            }
            foreach (Transform child in source.transform.children) Copy(child.gameObject, go.transform, map);
            return go;
        }

        /// <summary>
        /// Lists of references keep pointing at the originals, since only single fields and Object
        /// arrays are remapped, while Unity also remaps serialized lists.
        /// </summary>
        static void Remap(Object clone, Dictionary<Object, Object> map)
        {
            for (Type type = clone.GetType(); type != typeof(Component); type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(clone);
                    Object mapped;
                    if (value is Object && map.TryGetValue((Object)value, out mapped)) field.SetValue(clone, mapped);
                    else if (value is Object[])
                    {
                        var array = (Object[])((Object[])value).Clone();
                        for (int i = 0; i < array.Length; i++)
                            if (array[i] != null && map.TryGetValue(array[i], out mapped)) array[i] = mapped;
                        field.SetValue(clone, array);
                    }
                }
        }
    }
}
