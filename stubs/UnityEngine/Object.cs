// Stand-in for the Unity engine: the base of every engine object, its destruction and lookup.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public class Object {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

        public static bool operator ==(Object a, Object b) {
            if (!a || !b) {
                return !a && !b;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object o) => base.Equals(o);

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Gives only the name; Unity's ToString also appends the type in parentheses.
        /// </summary>
        public override string ToString() => name;

        public static void Destroy(Object o) => Host.Destroy(o);

        public static Object FindObjectOfType(Type type) {
            Object[] found = FindObjectsOfType(type);
            return found.Length > 0 ? found[0] : null;
        }

        public static Object[] FindObjectsOfType(Type type) {
            List<Object> found = new List<Object>();
            foreach (GameObject go in GameObject.all) {
                if (go.active) {
                    if (type.IsInstanceOfType(go)) {
                        found.Add(go);
                    }
                    found.AddRange(go.GetComponents(type));
                }
            }
            Object[] result = (Object[])Array.CreateInstance(type, found.Count);
            found.CopyTo(result);
            return result;
        }
    }
}
