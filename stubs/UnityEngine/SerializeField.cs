// Stand-in for the Unity engine: marks a field the editor would save.
using System;

namespace UnityEngine {
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute {
    }
}
