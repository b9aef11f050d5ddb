// Stand-in for the Unity engine: a scene object with its components, in the 3.x API.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class GameObject : Object {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();

        public bool active = true;
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public Transform transform { get; }
        public Renderer renderer => GetComponent<Renderer>();
        public Collider collider => GetComponent<Collider>();

        public static GameObject Find(string name) => all.Find(go => go.active && go.name == name);

        public T AddComponent<T>() where T : Component, new() {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        public Component GetComponent(string type) {
            return components.Find(c => {
                for (Type t = c.GetType(); t != null; t = t.BaseType) {
                    if (t.Name == type) {
                        return true;
                    }
                }
                return false;
            });
        }

        public Component[] GetComponents(Type type) => components.Where(type.IsInstanceOfType).ToArray();

        public Component[] GetComponentsInChildren(Type type) {
            if (!active) {
                return new Component[0];
            }
            return GetComponents(type).Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren(type))).ToArray();
        }

        public T[] GetComponentsInChildren<T>() where T : Component => GetComponentsInChildren(typeof(T)).Cast<T>().ToArray();

        public void SetActiveRecursively(bool state) {
            active = state;
            foreach (Transform child in transform.children) {
                child.gameObject.SetActiveRecursively(state);
            }
        }

        /// <summary>
        /// When no script has the method, this does nothing; Unity's SendMessage logs an error by
        /// default when nothing receives it.
        /// </summary>
        public void SendMessage(string methodName, params object[] args) {
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray()) {
                Host.Call(script, methodName, args);
            }
        }
    }
}
