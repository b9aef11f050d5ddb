/*
 * Finds characters by object name; the player character is whichever object is named Ivan.
 */
using UnityEngine;

public class CharacterManager {
    public static GameObject GetPC() {
        return GameObject.Find("Ivan");
    }

    public static GameObject GetMajorNPC(string name) {
        return GameObject.Find(name);
    }

    public static bool IsPC(GameObject go) {
        return go == GetPC();
    }
}
