/*
 * Plays the game's interface and event sounds, and mutes groups of audio sources. Each Play method
 * fires its inspector-assigned clip as a one-shot just in front of the main camera. The mute
 * methods act on the PC's source, on this object's hierarchy, or on the bag animation object found
 * by name.
 */
using UnityEngine;

public class SoundContainer : MonoBehaviour {
    public AudioClip clueCollected;
    public AudioClip cluePlacedCorrectly;
    public AudioClip cluePlacedIncorrectly;
    public AudioClip intuitionEnded;
    public AudioClip intuitionStarted;
    public AudioClip mindMapOpened;
    public AudioClip overpassingPlane;

    private GameObject pc;

    // Use this for initialization
    void Start() {
        // Cached once, so MuteFootStepsOnSnow works only after Start has run.
        pc = CharacterManager.GetPC();
    }

    public void PlayClueCollected() {
        AudioSource.PlayClipAtPoint(clueCollected, GetCameraPlayPosition());
    }
    public void PlayOverpassingPlane() {
        AudioSource.PlayClipAtPoint(overpassingPlane, GetCameraPlayPosition());
    }
    public void PlayCluePlacedCorrectly() {
        AudioSource.PlayClipAtPoint(cluePlacedCorrectly, GetCameraPlayPosition());
    }
    public void PlayCluePlacedIncorrectly() {
        AudioSource.PlayClipAtPoint(cluePlacedIncorrectly, GetCameraPlayPosition());
    }
    public void PlayIntuitionEnded() {
        AudioSource.PlayClipAtPoint(intuitionEnded, GetCameraPlayPosition());
    }
    public void PlayIntuitionStarted() {
        AudioSource.PlayClipAtPoint(intuitionStarted, GetCameraPlayPosition());
    }
    public void PlayMindMapOpened() {
        AudioSource.PlayClipAtPoint(mindMapOpened, GetCameraPlayPosition());
    }

    private Vector3 GetCameraPlayPosition() {
        // Rotating the forward unit vector by the camera's rotation gives a point one unit ahead
        // of the camera, wherever it is looking.
        return Camera.main.transform.position + Camera.main.transform.rotation * Vector3.forward;
    }

    public void MuteFootStepsOnSnow(bool value) {
        pc.GetComponent<AudioSource>().mute = value;
    }

    public void MuteOutdoorsSounds(bool value) {
        // GetComponentsInChildren includes this object's own source and, by default, only active
        // children.
        AudioSource[] audios = gameObject.GetComponentsInChildren<AudioSource>();
        foreach(AudioSource src in audios){
            src.mute = value;
        }
    }

    public void PlayAnnabelleInBag() {
        GameObject.Find("Lucretia Bag Animation").GetComponent<AudioSource>().mute = false;
    }

    public void MuteAnnabelleInBag() {
        GameObject.Find("Lucretia Bag Animation").GetComponent<AudioSource>().mute = true;
    }

}
