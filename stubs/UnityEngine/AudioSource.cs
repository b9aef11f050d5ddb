// Stand-in for the Unity engine and the audio device: prints what plays.
namespace UnityEngine {
    public class AudioSource : Behaviour {
        public AudioClip clip;
        public bool mute;

        /// <summary>
        /// Unlike Unity, only Stop clears it; a finished clip leaves it true.
        /// </summary>
        public bool isPlaying { get; private set; }

        public void Play() {
            isPlaying = true;
            Debug.Log("Sound: " + name + " plays " + clip + (mute ? " (muted)" : ""));
        }

        public void Stop() {
            isPlaying = false;
            Debug.Log("Sound: " + name + " stops " + clip);
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Debug.Log("Sound: " + clip + " at " + position);
    }
}
