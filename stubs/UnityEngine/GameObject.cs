// Stand-in for the Unity engine: game objects and their components. GetComponent adds a blank
// engine component that the object lacks, standing in for what the scene's objects carry.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool inScene, kept;
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; }
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            inScene = true;
            Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }

        public bool activeInHierarchy
        {
            get { return inScene && !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            var before = new List<GameObject>();
            Engine.Collect(this, before);
            var was = before.ConvertAll(go => go.activeInHierarchy);
            activeSelf = value;
            for (int i = 0; i < before.Count; i++)
                if (was[i] != before[i].activeInHierarchy) Engine.Activated(before[i], !was[i]);
        }

        public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
            // Unlike Unity, where GetComponent gives null for a component the object lacks, this
            // stub adds a new one for any UnityEngine type that is not a MonoBehaviour and returns
            // it.
            if (type.Namespace == "UnityEngine" && !typeof(MonoBehaviour).IsAssignableFrom(type)) return AddComponent(type);
            return null;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour && activeInHierarchy && !Engine.building) Engine.Wake((MonoBehaviour)c);
            return c;
        }

        public static GameObject Find(string name)
        {
            // Names are matched whole here, so a name with slashes is not read as a path through
            // the hierarchy, as Unity reads it.
            foreach (GameObject go in Engine.objects) if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour && !c.destroyed) Engine.Send((MonoBehaviour)c, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }
}
