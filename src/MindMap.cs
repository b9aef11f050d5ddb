/*
 * Keeps the mind-map puzzle's state: its textures, the clues and slots read from the "clues" XML
 * resource, which clues were collected or solved, and an intuition meter. The constructor loads
 * textures first because parsing picks from slotTexs and clueTexs by index. Each clue element
 * yields one Clue and one Slot with the same ID, and most ID lookups compare lower-cased strings.
 * unSolvedClues is recomputed as collected minus solved whenever either changes. Placing clues
 * correctly refills intuition, and wrong placements and uses drain it.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Xml;
using System.Linq;

public class MindMap {
	
	public Texture2D texFox { get; set; }
	public Texture2D texInSlot { get; set; }
	
	public Texture2D texInSlot2 { get; set; }
	
	public Texture2D greenSlot { get; set; }
	public Texture2D pinkSlot { get; set; }
	public Texture2D yellowSlot { get; set; }
	public Texture2D blueSlot { get; set; }

	public Texture2D texAtlas { get; set; }
	
	public Texture2D orangeBorder { get; set; }
	
	public List<Texture2D> slotTexs { get; set; }
	public List<Texture2D> clueTexs { get; set; }
	
	
	public List<Slot> slots { get; set; }
	public List<Clue> clues { get; set; }
	public List<Clue> collectedClues { get; set; }
	
	
	public Clue lastDragged { get; set; }
	public Slot nearestSlot { get; set; }
	public float nearestDistance { get; set; }
	public float proximityDistance { get; set; }
	
	public float intuitionLeft { get; set; }
	float intuitionPerUse = 0.1f;
	
	public int solvedClues {get;set;}
	public int unSolvedClues {get;set;}
	
	public MindMap() {
		texFox = (Texture2D)Resources.Load("fox01");
		texInSlot = (Texture2D)Resources.Load("frog21");
		texInSlot2 = (Texture2D)Resources.Load("frogok");
		
		slotTexs = new List<Texture2D>();
		clueTexs = new List<Texture2D>();
		
		Texture2D slotTex, clueTex;
		// Twelve slot textures named "0" to "11", three per clue type, chosen in ParseXML.
		for(int i = 0; i < 12; i++) {
			slotTex = (Texture2D)Resources.Load(i.ToString());
			slotTexs.Add(slotTex);
		}
		// Thirty-six clue textures named "30" to "65".
		for(int i = 30; i < 66; i++) {
			clueTex = (Texture2D)Resources.Load(i.ToString());
			clueTexs.Add(clueTex);
		}
		
		orangeBorder = (Texture2D)Resources.Load("orange");
		
		slots = new List<Slot>();
		clues = new List<Clue>();
		collectedClues = new List<Clue>();
		
		proximityDistance = 50.0f;
		intuitionLeft = 1.0f;
		solvedClues = 0;
		unSolvedClues = 0;
		
		ParseXML();
	}
	
	public List<Clue> GetClues() {
		return clues;
	}
	
	public List<Clue> GetCollectedClues() {
				return collectedClues;
	}
	void ParseXML()
	{
		Debug.Log("ParseXML  called.");
		TextAsset asset = Resources.Load("clues") as TextAsset;
		
		XmlDocument document = new XmlDocument();
		// With no resolver, the parser resolves no external DTDs or entities.
		document.XmlResolver = null;
		document.LoadXml(asset.text);
		XmlNodeList nodeList = document.GetElementsByTagName("clue");
	
		Vector2 point;
		Texture2D slottex = yellowSlot;
		Texture2D correctslottex = yellowSlot;
		Texture2D wrongslottex = yellowSlot;
		int i = 0;
		foreach(XmlNode node in nodeList) {
			Texture2D clueTex;
			string id = node.Attributes["id"].Value;
			
			string name = node.Attributes["name"].Value;
			
			// Int16.Parse throws for values outside -32768..32767 or non-numeric text, and a
			// missing attribute throws on .Value, ending the whole parse.
			int x = Int16.Parse(node.Attributes["x"].Value);
			int y = Int16.Parse(node.Attributes["y"].Value);
			int type = Int16.Parse(node.Attributes["type"].Value);
			int day = Int16.Parse(node.Attributes["day"].Value);
			
			string tooltip = node.Attributes["toolTip"].Value;
			string tooltipAn = node.Attributes["tTAnnabelle"].Value;
			string tooltipCon = node.Attributes["tTConrad"].Value;
			string tooltipLuc = node.Attributes["tTLucretia"].Value;
			string tooltipPoo = node.Attributes["tTPookahatha"].Value;
			
			// -50 and -20, cause the map covers the slot markings, and it has to be done...
			point = new Vector2(x - 50, y - 20);
			// Clue textures go by element order; from the 37th clue on (i = 36) every clue reuses
			// clueTexs[0].
			if ( i < clueTexs.Count ) {
				clueTex = clueTexs[i];
			}
			else {
				clueTex = clueTexs[0];
			}
			// New clues start at a random spot with x between 400 and 500 and y between 250 and
			// 350.
			Clue clue = new Clue(name, id, clueTex, new Vector2(UnityEngine.Random.Range(400f, 500f),UnityEngine.Random.Range(250f, 350f)), type, tooltip, tooltipAn,tooltipCon,tooltipLuc,tooltipPoo);
			i++;
			clues.Add(clue);

			
			Slot slot;
			// For each type, the slot texture index is one less than the wrong one and two less
			// than the correct one (type 0: 6, 7, 8). A type outside 0 to 3 keeps the previous
			// clue's textures, or yellowSlot's value for the first clue.
			switch (type) {
			case 0:
				slottex = slotTexs[6];
				correctslottex =slotTexs[8];
				wrongslottex = slotTexs[7];
				break;
			case 1:
				slottex = slotTexs[3];
				correctslottex=slotTexs[5];
				wrongslottex=slotTexs[4];
				break;
			case 2:
				slottex = slotTexs[9];
				correctslottex = slotTexs[11];
				wrongslottex = slotTexs[10];
				break;
			case 3:
				slottex = slotTexs[0];
				correctslottex = slotTexs[2];
				wrongslottex = slotTexs[1];
				break;
			}
			slot = new Slot(id, clue, point,type, slottex, correctslottex, wrongslottex,day);
			
		
			foreach(XmlNode childNode in node.ChildNodes) {
				
				
				// Each child element's first child node, its text, holds one slot ID.
				slot.correctSlotIDs.Add(childNode.ChildNodes[0].Value);
			}
			
			slots.Add(slot);
		}
	}

	public Clue GetClueWithID(string clueID) {
		// Returns null when no clue matches.
		return clues.Find(c => c.ID.ToLower() == clueID.ToLower());
	}
	
	/// <summary>
	/// Returns 1 only if some slot holds this clue and that slot's correct clue has the same ID; an
	/// empty or wrong placement gives 0.
	/// </summary>
	public int GetClueSolved(string clueID) {
		Slot slot = slots.Find(s => s.currentClue != null && s.currentClue.ID.ToLower() == clueID.ToLower());
		
		if(slot != null) {
			if(clueID.ToLower() == slot.correctClue.ID.ToLower()) {
				return 1;
			}
			return 0;
		}
		
		return 0;
	}
	
	
	public void CollectClue(Clue clue) {
		if(!collectedClues.Contains(clue)) {
			collectedClues.Add(clue);
			
			unSolvedClues = collectedClues.Count - solvedClues;
			Debug.Log("Collected clue '" + clue.ID + "'");
			GameObject.Find("Sounds").GetComponent<SoundContainer>().PlayClueCollected();
		}
		// The sleeping-pills check runs on every call, even for a clue that was already collected.
		if (clue.ID.ToLower() == ("sleepingpills")) {
			GameObject pc = CharacterManager.GetPC();
			ActionRunner ar = pc.GetComponent<ActionRunner>();
			
			ar.ResetRoutine(new StartDialogueAction(pc, null, "Ivan: pills", String.Empty), true);
		}
	}
	

	public void CollectClueByID(string clueID) {
		Clue clue = clues.Find(d => d.ID.ToLower() == clueID.ToLower());
		if(clue != null) {
			CollectClue(clue);
		}
		else {
			Debug.LogError("Couldn't collect clue with id: " + clueID);
		}
	}

	
	public void AddClueToSlot(Clue clue, Slot slot) {
		slot.AddClue(clue);
		clue.AddSlot(slot);
	
		// A correct placement adds 0.1 capped at 1.0 (0.95 becomes 1.0). A wrong one subtracts 0.1
		// without clamping, so the meter can go below 0 and CanUseIntuition stays false until it
		// rises above 0.
		if(slot.correctClue == clue) {
			solvedClues+=1;
			unSolvedClues = collectedClues.Count - solvedClues;
			
			intuitionLeft += 0.1f;
			
			if(intuitionLeft > 1.0f)
				intuitionLeft = 1.0f;
		}
		else {
			intuitionLeft -= 0.1f;
		}
	}
	
	public void AddClueToSlotByID(string clueID) {
			Clue clue = clues.Find(d => d.ID.ToLower() == clueID.ToLower());
			// Slots share their clue's ID, so the same ID finds both.
			Slot slot = slots.Find(s => s.ID.ToLower() == clueID.ToLower());
			
		if(clue != null) {
			slot.AddClue(clue);
			clue.AddSlot(slot);
			// The clue snaps 15 units right and down from the slot's corner and can no longer be
			// dragged; this path leaves intuition unchanged.
			clue.Position = slot.position + new Vector2(15,15);
			clue.isMovable = false;
			
			if(slot.correctClue == clue) {
				solvedClues+=1;
				unSolvedClues = collectedClues.Count - solvedClues;
			}
		}
		else {
			Debug.LogError("Error adding clue to right slot " + clueID);
		}
	}
	
	public void IntuitionUsed() {
		// Each use costs intuitionPerUse (0.1), floored at 0.
		intuitionLeft -= intuitionPerUse;
		if(intuitionLeft < 0.0f)
			intuitionLeft = 0.0f;
	}
	
	public bool CanUseIntuition() {
		return intuitionLeft > 0.0f;
	}
	
	/*
	 * Disconnects the clue (which is already inside a slot) from the current slot.
	 * This way we observe that the clue might have been wrongly placed in the mindmap, but didn't follow it all the way to the menu.
	 */
	public void DisconnectClue(Clue clue) {
		Debug.Log("Disconnecting clue.");
		Slot theSlot = clue.currentSlot;
		
		clue.currentSlot = null;
		theSlot.currentClue = null;
		
		// Removing a correct clue undoes its solved count.
		if(theSlot.correctClue == clue) {
			solvedClues-=1;
			unSolvedClues = collectedClues.Count - solvedClues;
		}

		// Disconnecting refunds 0.05 intuition with no upper cap here.
		intuitionLeft += 0.05f;
	}
}
