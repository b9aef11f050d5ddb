// Stand-in for the Unity engine: a part of a GameObject.
using System;

namespace UnityEngine {
    public class Component : Object {
        /// <summary>
        /// Set from within this assembly here, whereas Unity sets it when attaching the component.
        /// </summary>
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Renderer renderer => gameObject.renderer;
        public Collider collider => gameObject.collider;

        public override string name {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public Component GetComponent(Type type) => gameObject.GetComponent(type);

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public T[] GetComponentsInChildren<T>() where T : Component => gameObject.GetComponentsInChildren<T>();
    }
}
