// Stand-in for the Unity engine's colour correction image effect: nothing to draw here.
using UnityEngine;

public class ColorCorrectionEffect : MonoBehaviour {
}
