// Stand-in for the Unity engine's glow image effect: a camera effect with nothing to draw here.
using UnityEngine;

public class GlowEffect : MonoBehaviour {
}
