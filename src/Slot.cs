/*
 * Holds one mind-map slot. It records where the slot is drawn, which clue belongs there and which
 * clue currently sits in it. It also holds the normal, correct and wrong textures it can show,
 * starting with the normal one.
 */
using System.Collections.Generic;
using UnityEngine;

public class Slot {
    public Slot(string id, Clue correct, Vector2 xy, int type, Texture2D normalTex, Texture2D correctTex, Texture2D wrongTex, int day) {
        ID = id;
        correctClue = correct;
        position = xy;
        correctSlotIDs = new List<string>();
        this.type = type;
        currentTex = normalTex;
        this.normalTex = normalTex;
        this.correctTex = correctTex;
        this.wrongTex = wrongTex;
        this.day = day;
    }


    public string ID { get; set; }
    public Vector2 position { get; set; }
    public Clue correctClue { get; set; }
    public Clue currentClue { get; set; }
    public List<string> correctSlotIDs { get; set; }
    public int type { get; set; }
    public Texture2D currentTex { get; set; }
    public Texture2D normalTex { get; set; }
    public Texture2D correctTex { get; set; }
    public Texture2D wrongTex { get; set; }
    public int day { get; set; }


    /// <summary>
    /// Replaces any previous clue without comparing it to correctClue.
    /// </summary>
    public void AddClue(Clue clue) {
        currentClue = clue;
    }
}
