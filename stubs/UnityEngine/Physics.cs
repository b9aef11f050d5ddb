// Stand-in for the Unity engine: box physics for rays, spheres, character moves and triggers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public static class Physics {
        static HashSet<(CharacterController, Collider)> inside = new HashSet<(CharacterController, Collider)>();

        static List<Collider> Colliders() => GameObject.all.Where(go => go.active).SelectMany(go => go.components.OfType<Collider>()).ToList();

        /// <summary>
        /// Each collider is treated as an axis-aligned box from min to max, on any layer. A ray
        /// starting inside a box hits it at distance 0 here, whereas Unity reports no hit there and
        /// leaves out the Ignore Raycast layer.
        /// </summary>
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance) {
            List<RaycastHit> hits = new List<RaycastHit>();
            Vector3 d = direction.normalized;
            foreach (Collider c in Colliders()) {
                float near = 0, far = distance;
                for (int i = 0; i < 3 && near <= far; i++) {
                    if (Math.Abs(d[i]) < 1e-6f) {
                        far = origin[i] >= c.min[i] && origin[i] <= c.max[i] ? far : -1;
                    } else {
                        float t1 = (c.min[i] - origin[i]) / d[i], t2 = (c.max[i] - origin[i]) / d[i];
                        near = Math.Max(near, Math.Min(t1, t2));
                        far = Math.Min(far, Math.Max(t1, t2));
                    }
                }
                if (near <= far) {
                    hits.Add(new RaycastHit { collider = c, distance = near });
                }
            }
            return hits.ToArray();
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius) {
            return Colliders().Where(c => {
                float squared = 0;
                for (int i = 0; i < 3; i++) {
                    float gap = Mathf.Clamp(position[i], c.min[i], c.max[i]) - position[i];
                    squared += gap * gap;
                }
                return squared <= radius * radius;
            }).ToArray();
        }

        internal static bool Blocks(CharacterController mover) {
            return Colliders().Any(c => !c.isTrigger && c.gameObject != mover.gameObject && c.Overlaps(mover));
        }

        // Each frame: OnTriggerEnter and OnTriggerExit between trigger colliders and character
        // controllers; a pair whose collider is gone or solid is dropped.
        internal static void UpdateTriggers() {
            List<Collider> colliders = Colliders();
            inside.RemoveWhere(pair => !colliders.Contains(pair.Item1) || !colliders.Contains(pair.Item2) || !pair.Item2.isTrigger);
            foreach (CharacterController mover in colliders.OfType<CharacterController>()) {
                foreach (Collider trigger in colliders.Where(c => c.isTrigger && c.gameObject != mover.gameObject)) {
                    bool overlaps = trigger.Overlaps(mover);
                    if (overlaps && inside.Add((mover, trigger))) {
                        // Only the trigger's object gets the message here; Unity also sends it to
                        // the scripts of the entering object.
                        trigger.gameObject.SendMessage("OnTriggerEnter", mover);
                    } else if (!overlaps && inside.Remove((mover, trigger))) {
                        trigger.gameObject.SendMessage("OnTriggerExit", mover);
                    }
                }
            }
        }

        internal static void Reset() => inside.Clear();
    }
}
