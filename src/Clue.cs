/*
 * Holds one mind-map clue: a name and ID, its texture, its top-left position in GUI coordinates,
 * an integer type, and a general tooltip plus one per NPC. isMovable starts true, so any new clue
 * can be dragged. currentSlot names the slot holding the clue, and AddSlot sets only that, leaving
 * the Slot untouched.
 */
using UnityEngine;

/// <summary>
/// Plain data for one mind-map clue: its texture, where it lies on the map and the slot it sits in.
/// </summary>
public class Clue {
    public Clue(string name, string id, Texture2D texture, Vector2 position, int type, string toolTip, string tTAnnabelle, string tTConrad, string tTLucretia, string tTPookahatha) {
        this.name = name;
        ID = id;
        this.texture = texture;
        Position = position;
        this.type = type;
        this.toolTip = toolTip;
        this.tTAnnabelle = tTAnnabelle;
        this.tTConrad = tTConrad;
        this.tTLucretia = tTLucretia;
        this.tTPookahatha = tTPookahatha;
        isMovable = true;
    }

    public string name { get; set; }
    public string ID { get; set; }
    public Texture2D texture { get; set; }
    public Vector2 Position { get; set; }
    public int type { get; set; }
    public string toolTip { get; set; }
    public string tTAnnabelle { get; set; }
    public string tTConrad { get; set; }
    public string tTLucretia { get; set; }
    public string tTPookahatha { get; set; }
    public bool isMovable { get; set; }
    public Slot currentSlot { get; set; }

    public void AddSlot(Slot slot) {
        currentSlot = slot;
    }
}
