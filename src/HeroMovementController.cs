/*
 * Turns keyboard axes and keys into hero actions on each frame when the game isn't paused.
 * Movement input is reshaped, turned from camera space into the hero's local space and handed to
 * the motor, while the walk or idle animation and the footstep audio follow it. Activation and
 * intuition keys are passed on to the camera script, which picks the targeted object and runs
 * intuition.
 */
using System;
using UnityEngine;


public class HeroMovementController : MonoBehaviour
{
	CharacterState characterState;
	ColdGUI coldG;
	HeroCharacterMotor motor;
	HeroMouseLook cameraScript;
	
	
	void Start()
	{
		characterState = GetComponent<CharacterState>();
		cameraScript = Camera.main.GetComponent<HeroMouseLook>();
		coldG = GameObject.Find("Cold Blood GUI").GetComponent<ColdGUI>();
		motor = GetComponent(typeof(HeroCharacterMotor)) as HeroCharacterMotor;
		
		if(motor == null) {
			Debug.Log("Motor is null!!");
		}
	}


	void Update()
	{
		if(!Pause.IsPaused()) {
			HandleMovementInput();
			HandleMouseInput();
		}
	}


	void HandleMovementInput()
	{
		Vector3 inputDir = new Vector3(Input.GetAxis("PC Left Right"), 0, Input.GetAxis("PC Forward Backward"));
		
		if(inputDir.magnitude > 0.0f) {
			if(inputDir.magnitude > 1.0f) {
				inputDir.Normalize();
			}

			// Squaring the length gives finer control at small stick tilts: a half tilt of length
			// 0.5 becomes 0.25, while full input of length 1 stays 1.
			inputDir = inputDir.normalized * Mathf.Pow(inputDir.magnitude, 2);
			// Rotating by the camera makes "forward" mean camera forward; undoing the hero's own
			// rotation then leaves the direction in the hero's local space for the motor.
			inputDir = Camera.main.transform.rotation * inputDir; 
			inputDir = Quaternion.Inverse(transform.rotation) * inputDir;

			motor.desiredMovementDirection = inputDir;
			
			// Audio is started or stopped only when SetAnimation returns true.
			if(characterState.SetAnimation("Walk")) {
				gameObject.GetComponent<AudioSource>().Play();		
			}
		}
		else {
			motor.desiredMovementDirection = Vector3.zero;
			if(characterState.SetAnimation("Idle")) {
				gameObject.GetComponent<AudioSource>().Stop();
			}
		}
	}
	
	
	void HandleMouseInput() {
		// GetKeyUp and GetMouseButtonUp fire only on the release frame, so holding the key
		// activates once.
		if(Input.GetKeyUp(KeyCode.E) || Input.GetMouseButtonUp(0)) {
			if(coldG.MindMapClosed())
				cameraScript.ObjectActivated();
		}
		
		if(Input.GetKeyUp(KeyCode.Space) && cameraScript.intuitionAvailable) {
			Debug.Log("Intuition used.");
			cameraScript.ActivateIntuition();
		}
	}
	
	public void StopPC() 
	{
		motor.desiredMovementDirection = new Vector3(0,0,0);
		motor.StopPC();
	}
}
