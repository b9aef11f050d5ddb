// Stand-in for the Unity engine's player loop, the host's part and not Unity API: runs a frame
// and calls the scripts' messages, for the example and the tests.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public static class Host {
        static List<Object> destroyed = new List<Object>();
        static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        public static void Reset() {
            GameObject.all.Clear();
            destroyed.Clear();
            Physics.Reset();
            Input.Reset();
            Time.Reset();
            GUI.drawn.Clear();
        }

        public static void Frame() {
            Time.Advance();
            // Awake waits for the next Frame here; Unity calls it as soon as the script is created
            // on an active object.
            foreach (MonoBehaviour script in Scripts().Where(s => !s.awoken)) {
                script.awoken = true;
                Call(script, "Awake");
            }
            foreach (MonoBehaviour script in Scripts().Where(s => s.enabled && !s.started)) {
                script.started = true;
                Call(script, "Start");
            }
            Each("Update");
            // Trigger messages go out after Update here; Unity sends OnTriggerEnter and
            // OnTriggerExit in its physics step, before Update.
            Physics.UpdateTriggers();
            Each("LateUpdate");
            GUI.drawn.Clear();
            Each("OnGUI");
            foreach (Object o in destroyed) {
                Remove(o);
            }
            destroyed.Clear();
            Input.EndFrame();
        }

        static List<MonoBehaviour> Scripts() => GameObject.all.Where(go => go.active).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();

        static void Each(string message) {
            foreach (MonoBehaviour script in Scripts().Where(s => s.enabled && s.started)) {
                Call(script, message);
            }
        }

        internal static void Destroy(Object o) => destroyed.Add(o);

        static void Remove(Object o) {
            if (o is Component component) {
                component.gameObject.components.Remove(component);
            } else if (o is GameObject go) {
                foreach (Transform child in go.transform.children.ToArray()) {
                    Remove(child.gameObject);
                }
                go.transform.parent = null;
                GameObject.all.Remove(go);
                go.components.ForEach(c => c.destroyed = true);
            }
            o.destroyed = true;
        }

        // Calls the script's method of that name and number of arguments, if it has one; text
        // arguments are converted to the parameters' types. An exception is logged, as Unity does.
        public static object Call(MonoBehaviour script, string methodName, params object[] args) {
            var key = (script.GetType(), methodName, args.Length);
            if (!methods.TryGetValue(key, out MethodInfo method)) {
                for (Type t = key.Item1; method == null && t != typeof(MonoBehaviour); t = t.BaseType) {
                    method = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
                }
                methods[key] = method;
            }
            if (method == null) {
                return null;
            }
            ParameterInfo[] parameters = method.GetParameters();
            object[] values = args.Select((a, i) => a is string text && parameters[i].ParameterType != typeof(string)
                ? Convert.ChangeType(text, parameters[i].ParameterType, CultureInfo.InvariantCulture) : a).ToArray();
            try {
                return method.Invoke(method.IsStatic ? null : script, values);
            } catch (TargetInvocationException e) {
                Debug.LogError(e.InnerException);
                return null;
            }
        }
    }
}
