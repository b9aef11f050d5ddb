using UnityEngine;

/// <summary>
/// Shows a cutscene's art from Resources over the screen for a few seconds of real time.
/// </summary>
public class CutScenePlayer : MonoBehaviour {
    float showSeconds = 5.0f;
    float endTime;
    Texture art;

    public static void Play(string name) {
        CutScenePlayer player = new GameObject("Cutscene " + name).AddComponent<CutScenePlayer>();
        player.art = Resources.Load(name) as Texture;
        player.endTime = Time.realtimeSinceStartup + player.showSeconds;
        Debug.Log("Cutscene " + name);
    }

    void OnGUI() {
        if (Time.realtimeSinceStartup < endTime) {
            GUI.Label(new Rect(0, 0, Screen.width, Screen.height), art);
        } else {
            Destroy(gameObject);
        }
    }
}
