using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public class HeroMouseLook : MonoBehaviour
{
	GameObject pc;
	Transform head;

	// Camera placement
	float maxVerticalRotation = 30.0f;
	float minVerticalRotation = -30.0f;
	float mouseHorizontalSensitivity = 4.0f;
	float mouseVerticalSensitivity = 4.0f;
	public Vector3 cameraPositionOffset;
		
	public float horizontalRotation;
	public bool invertMouseX;
	public bool invertMouseY;
	public float moveCloserStepSize = 0.1f;
	public float verticalRotation;
	
	// Dialogue
	bool cameraReadyForDialogue;
	bool dialogueCameraWanted;
	GameObject speaker1;
	GameObject speaker2;
	
	// Intuition
	public 	bool 	intuitionAvailable {
		get;  
		set;
	}
	float angleThreshold = 50;
	bool intuitionActive;
	float intuitionDuration = 10.0f;
    float intuitionStartTime;
	MindMap mindMap;
	ColdGUI coldG;
	
	// Highlight clues
	GameObject targetedObject;
	public List<AbstractInteractionTrigger> activeTriggers;

	// Camera collisions
	bool cameraCollided;
    bool collisionCheckingFailed;
    float collisionCheckingFailedTime;
	float collisionCheckingTryTime = 1.0f;
	float collisionCheckingDisabledTime = 5.0f;
	Vector3 desiredCameraPosition;
	Quaternion desiredCameraRotation;
	float lastCollisionTime = -1.0f;
	float smooth = 10.0f; // Used for interpolating the camera position when something is obstructing it
	
	
	void Awake()
	{
		pc = GameObject.Find("Ivan");
	}
	
	
	void Start()
	{
		activeTriggers = new List<AbstractInteractionTrigger>();
		
		// Camera position offset from PC
		cameraPositionOffset = new Vector3(0.0f, 1.7f, -1.35f);
		
		head = GetPCHeadTransform();
		
		// Intuition stuff
		coldG = GameObject.Find("Cold Blood GUI").GetComponent<ColdGUI>();
		mindMap = coldG.GetMindMap();
	}
	
	
	void LateUpdate()
	{
        // A zero delta or time scale would make the Lerp and Slerp factors zero and freeze the
        // camera, so the whole frame is skipped.
        if (Time.deltaTime == 0.0f || Time.timeScale == 0)
            return;

		if(!Pause.IsPaused()) {
			UpdateDesiredCameraPosition();
			MoveCamera();
			UpdateTargetedObject();
			if(intuitionActive) {
				HandleIntuition();
			}
		}
		
		else if(dialogueCameraWanted) {
			UpdateDialogueCamera();
		}
	}


	void UpdateDesiredCameraPosition()
	{
        UpdateCameraRotation();
	    UpdateCameraPosition();
	}
	
	
	/**
	 * Called from LateUpdate.
	 * 
	 * Rotates camera desired rotation.
	 */
	void UpdateCameraRotation()
	{
		// Horizontal Camera Rotation
		float xRotAmount = Input.GetAxis("Mouse X");

		if (invertMouseX) {
			xRotAmount *= -1;
		}

		horizontalRotation += xRotAmount * mouseHorizontalSensitivity;


		// Vertical Camera Rotation
		float yRotAmount = Input.GetAxis("Mouse Y");

		if (invertMouseY) {
			yRotAmount *= -1;

		}

		verticalRotation += yRotAmount * mouseVerticalSensitivity;

		// Don't allow the player to rotate the camera too far up or down.
		verticalRotation = Mathf.Clamp(verticalRotation, minVerticalRotation, maxVerticalRotation);
		// Pitch is negated so that a positive verticalRotation (mouse up) tilts the camera upward
		// in Unity's left-handed Euler convention.
		desiredCameraRotation = Quaternion.Euler(-verticalRotation, horizontalRotation, 0);
	}



	/**
	 * Called from LateUpdate.
	 * 
	 * Sets new desired camera position based on current rotation and offset.
	 */
	void UpdateCameraPosition() {
		// The offset is rotated with the full pitch and yaw, so looking up swings the camera down
		// behind the hero, and the reverse.
		desiredCameraPosition = pc.transform.position + desiredCameraRotation * cameraPositionOffset;
	}


	/**
	 * Called from LateUpdate.
	 * 
	 * Interpolates camera transform towards desired position and rotation
	 * when there is an obstruction in between the two.
	 */
	void MoveCamera() {
		// After a failed collision pass the camera snaps straight to the desired pose, and checks
		// stay off for collisionCheckingDisabledTime seconds of real time.
		if(collisionCheckingFailed) {
			transform.rotation = desiredCameraRotation;
			transform.position = desiredCameraPosition;
			
			// Real time is used so the back-off still expires while game time is scaled.
			if(Time.realtimeSinceStartup > collisionCheckingFailedTime + collisionCheckingDisabledTime)
				collisionCheckingFailed = false;
		}			
		else if(!HandleCollision()) {
			// We didn't find a way to place the camera somewhere that avoids collisions!
			collisionCheckingFailed = true;
			collisionCheckingFailedTime = Time.realtimeSinceStartup;     
		}
	}


	void UpdateDialogueCamera()
	{
		// The framing is computed once per dialogue; ReleaseCamera clears the flag so the next
		// request frames again.
		if(!cameraReadyForDialogue) {
			if(speaker2 != null) {
				Vector3 speaker1Pos = speaker1.transform.position;
				Vector3 speaker2Pos = speaker2.transform.position;
				
				// Each speaker looks at the other at its own height, so neither tilts.
				Vector3 lookAtPos1 = new Vector3(speaker2Pos.x, speaker1Pos.y, speaker2Pos.z);
				Vector3 lookAtPos2 = new Vector3(speaker1Pos.x, speaker2Pos.y, speaker1Pos.z);
				speaker1.transform.LookAt(lookAtPos1);
				speaker2.transform.LookAt(lookAtPos2);
				transform.position = speaker1.transform.position + new Vector3(0f, 1.5f, 0f);
				transform.LookAt(speaker2.transform.position + new Vector3(0f, 1.0f, 0f), Vector3.up);
				// Translating in the camera's own space steps it 0.2 right and 1 back, giving an
				// over-the-shoulder view of speaker2.
				transform.Translate(new Vector3(0.2f, 0f, -1f), transform);
				cameraReadyForDialogue = true;	
			}
			else {
				cameraReadyForDialogue = true;	
			}
		}
	}



	/**
	 * Checks if the ray is obstructed regarding specific constraints.
	 */
	bool IsObstructed(Vector3 point)
	{
		// The ray runs from the head outward to the candidate point, so anything between the
		// hero's eyes and the camera counts.
		float distance = Vector3.Distance(point, head.position);
		RaycastHit[] hits = Physics.RaycastAll(head.position, point - head.position, distance);
		foreach(RaycastHit hit in hits)
				// Not a character AND not something that's meant to be seen through.
			if(hit.collider.gameObject.layer != LayerMask.NameToLayer("Character") && !hit.collider.isTrigger)
				return true;                
		
		// A 0.1 radius sphere at the point catches geometry the camera would sit inside, which the
		// ray alone misses.
		Collider[] cols = Physics.OverlapSphere(point, 0.1f);
		foreach(Collider col in cols) {
			if(col.gameObject.layer != LayerMask.NameToLayer("Character") && !col.isTrigger) {
				return true;
			}
		}
		
		return false;
	}

	

	/**
	 * Moves the camera towards the target while segmenting the movement, so we can check for collisions along the way.
	 * 
	 */
	bool HandleCollision() {
		float startTime = Time.realtimeSinceStartup;
		bool cameraJustCollided = false;
		
		// The candidate is pulled toward the head in 0.01 steps until it is clear. Example: a wall
		// 1.0 behind the head at a 1.35 offset takes about 35 steps.
		while(IsObstructed(desiredCameraPosition)) {
			cameraJustCollided = true;
			desiredCameraPosition = Vector3.MoveTowards(desiredCameraPosition, head.position, 0.01f);
			
			// This stops the loop at the head, where the point may still be obstructed, so the
			// loop always ends.
			if(Vector3.Distance(desiredCameraPosition, head.position) < 0.01) 
				break;
		}
		Vector3 lerpStart = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		
		if(cameraJustCollided) {
			
			transform.position = Vector3.Lerp(lerpStart, desiredCameraPosition, Time.deltaTime * smooth);
			transform.rotation = Quaternion.Slerp(transform.rotation, desiredCameraRotation, Time.deltaTime * smooth);
			
			lastCollisionTime = Time.realtimeSinceStartup;
		}
		else {
				// For collisionCheckingTryTime seconds after a collision the camera eases back at
				// double speed instead of snapping out.
				if(Time.realtimeSinceStartup < lastCollisionTime + collisionCheckingTryTime) {
					transform.rotation = Quaternion.Slerp(transform.rotation, desiredCameraRotation, Time.deltaTime * smooth * 2.0f);        
					transform.position = Vector3.Lerp(lerpStart, desiredCameraPosition, Time.deltaTime * smooth * 2.0f);
				}
				else {
					transform.rotation = desiredCameraRotation;        
					transform.position = desiredCameraPosition;
				}
		}
				
		// This always returns true, so MoveCamera never enters the failed state from here.
		return true;	// Yep, we ran the check just now, so "true"
	}


	/**
	 * Gets the head transform of the PC.
	 */
	Transform GetPCHeadTransform()
	{
		Component[] transformComponents = pc.GetComponentsInChildren(typeof(Transform));
		foreach(Component component in transformComponents) {
			Transform transform = (Transform) component;
			// The first transform in the hierarchy whose lowercased name ends in "head" wins. A
			// null result makes IsObstructed throw.
			if(transform.name.ToLower().EndsWith("head")) {
				return transform;
			}
		}
		
		return null;
	}




	/**
	 * Resets the state so the camera is behind the PC and level with the ground.
	 */
	public void ResetCameraAngle()
	{
		// Yaw is taken from the hero so the camera sits directly behind him with no pitch.
		horizontalRotation = pc.transform.eulerAngles.y;
		verticalRotation = 0;
		
		Quaternion rot = Quaternion.Euler (0f, horizontalRotation, 0f);
		transform.position = pc.transform.position + (rot * cameraPositionOffset);
		transform.rotation = rot;
	}
	public void ResetCameraAngleOld()
	{
		horizontalRotation = pc.transform.eulerAngles.y;
		verticalRotation = 0;
	}
	
	
	public void RequestViewForDialogue(GameObject speaker1, GameObject speaker2)
	{
		// The PC is always stored as speaker1, so the camera is placed at the PC and looks at the
		// other speaker.
		if(CharacterManager.IsPC(speaker2)) {
			this.speaker1 = speaker2;
			this.speaker2 = speaker1;	
		}
		else {
			this.speaker1 = speaker1;
			this.speaker2 =	speaker2;
		}
		
		dialogueCameraWanted = true;
	}
	
	
	public void RequestViewForDialogue(GameObject speaker)
	{
		this.speaker1 = speaker;
		speaker2 = null;
		dialogueCameraWanted = true;
	}
	
	
	public void ReleaseCamera()
	{
		dialogueCameraWanted = false;
		speaker1 = null;
		speaker2 = null;
		cameraReadyForDialogue = false;
	}
	
	
	public bool CameraReadyForDialogue()
	{
		return cameraReadyForDialogue;
	}
	
	
	public void TriggerEntered(AbstractInteractionTrigger ait) 
	{
		// A trigger may report entering more than once, and the list stays free of duplicates.
		if(!activeTriggers.Contains(ait)) {
			activeTriggers.Add(ait);
		}
	}
	

	public void TriggerExited(AbstractInteractionTrigger ait)
	{
		activeTriggers.Remove(ait);
	}


	/**
	 * Activates intuition, which highlights all clues for a while.
	 */
	public void ActivateIntuition() 
	{
		// Intuition cannot be restarted while active, and each use costs intuitionPerUse from the
		// mind map.
		if(!intuitionActive && mindMap.CanUseIntuition()) {
			HighlightAllClues();
			if(!GameTime.intUsed) {
				coldG.DrawHelpDialog("Ivan: usingss");
				GameTime.intUsed = true;
			}
			GameTime.instance.gameTimeDisplayer.StartIntuitionBlinking();
			mindMap.IntuitionUsed();
			intuitionStartTime = Time.time;
			intuitionActive = true;
			((GlowEffect) Camera.main.GetComponent(typeof(GlowEffect))).enabled = true;
			GameObject.Find("Sounds").GetComponent<SoundContainer>().PlayIntuitionStarted();
		}
	}

	
	private void HighlightAllClues() {
		foreach(GameObject clue in GetClueTriggers())
			clue.GetComponent<ClueCollectTrigger>().Highlight();
	}
	private void LowlightAllClues() {
		foreach(GameObject clue in GetClueTriggers())
			clue.GetComponent<ClueCollectTrigger>().Lowlight();
	}
	/// <summary>
	/// This scans every GameObject in the scene, so the cost grows with scene size on each
	/// highlight and lowlight.
	/// </summary>
	public GameObject[] GetClueTriggers() { 
		return Array.FindAll(
		         	GameObject.FindObjectsOfType(typeof(GameObject)) as GameObject[], 
		         	(go => go.GetComponent<ClueCollectTrigger>() != null));
	}
	
	private void HandleIntuition() {
		// Duration is measured in scaled game time, unlike the collision timers.
		if(Time.time - intuitionStartTime > intuitionDuration) {
			Debug.Log("Deactivate intuition.");
			LowlightAllClues();
			((GlowEffect) Camera.main.GetComponent(typeof(GlowEffect))).enabled = false;
			intuitionActive = false;
			GameObject.Find("Sounds").GetComponent<SoundContainer>().PlayIntuitionEnded();
		}
	}
	
	
	public void ObjectActivated() 
	{
		if(targetedObject) {
			// Activation only reaches the triggers the hero is currently inside.
			AbstractInteractionTrigger ait = activeTriggers.Find(a => a.attachedGO == targetedObject);
			if(ait) {
				ait.Activate();
			}
			else {
				Debug.LogError("HeroMouseLook.ObjectActivated: object AIT is null.");
			}
		}
	}
			
	
	private void UpdateTargetedObject()
	{
		GameObject objectInSight = null;
		activeTriggers.RemoveAll(ait => ait.CanBeRemoved());
		
		if(activeTriggers.Count > 0) {
			float fromCenter = 0.0f;
			
			// Search for closest triggerable object in sight.
			foreach(AbstractInteractionTrigger ait in activeTriggers) {
				GameObject triggerGo = ait.attachedGO;
				Vector3 directionFromCameraToObj = triggerGo.transform.position - transform.position;
				Vector3 cameraVector = transform.forward;
				float angle = Vector3.Angle(directionFromCameraToObj, cameraVector);
				
				// Object is better aligned to the camera.
				if(objectInSight) {
					if(fromCenter > angle) {
						objectInSight = triggerGo;
						fromCenter = angle;
					}
				}
				// It's first object we have checked, it's good enough for us for now
				else if (angle < angleThreshold) {
					objectInSight = triggerGo;
					fromCenter = angle;
				}
			}
			
			// Highlight objects only if not in intuition.
			if(!intuitionActive) {
				foreach(AbstractInteractionTrigger ait in activeTriggers) {
					GameObject triggerGo = ait.attachedGO;
					bool highlightObject = objectInSight == triggerGo;
					
					if(highlightObject)
						ait.Highlight();
					else
						ait.Lowlight();
				}
			}
		}
		
		targetedObject = objectInSight;
	}
}
