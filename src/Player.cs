/*
 * Drives the player: it moves with a CharacterController from the Vertical and Horizontal axes,
 * turns with the mouse and jumps when grounded. It also tracks time spent outside light, and each
 * stretch over 0.2 seconds calls FaseController.TakeFearDamage and resets the timer. The light
 * state fades the TelaMedo overlay in or out. Freeze, called once game over is set, stops all of
 * this.
 */
using UnityEngine;


public class Player : MonoBehaviour {
	public GameObject FearObject;
	public float MoveSpeed;
	public Material RegularMaterial;
	public Material OnFearMaterial;
	public AudioSource PlayerAudioSource;

	TelaMedo telaMedo;
	FaseController faseController;

	/// <summary>
	/// Seconds spent out of light since the last entry into light or the last damage tick.
	/// </summary>
	float timeOutSideLight = 0f;
	BarraMedo barraMedo;

	public float MaxSpeed = 50;
	public float JumpPower;
	CharacterController characterController;
	
	public float horizontalTurnSpeed = 2.0F;
	public float verticalTurnSpeed = 2.0F;
	
	bool frozen;

	// Use this for initialization
	void Start () {
		Screen.showCursor = false;	
	}

	void Awake() {
		faseController = GameObject.Find("FaseController").GetComponent<FaseController>();
		characterController = GetComponent<CharacterController>();
		telaMedo = GameObject.Find("TelaMedo").GetComponent<TelaMedo>();
	}

	void FeelFear() {
		// Only the current frame's deltaTime is passed, not the 0.2 seconds counted; at 60 fps
		// each tick removes about 0.017 times FearDifficulty.
		faseController.TakeFearDamage(Time.deltaTime);

	}
    
    public void Recuperar(float amount) {
        // Negating the amount turns damage into healing, scaled by this frame's deltaTime; an
        // Amount of 100 at 60 fps restores about 1.7.
        faseController.TakeFearDamage(amount * -Time.deltaTime);
    }

	/// <summary>
	/// Set by LightHitArea triggers and by ControladorInterruptores.
	/// </summary>
	public bool inLight { get; set; }

	bool IsGrounded() {
		// A raycast straight down just past the bottom of a 2-unit-high controller counts as grounded.
		return Physics.Raycast(transform.position, -Vector3.up, 1.1f);
	}

	// Update is called once per frame
	void Update () {
		if(frozen)
			return;

		if(!inLight)
			timeOutSideLight += Time.deltaTime;
		else
			timeOutSideLight = 0;

		if(timeOutSideLight > 0.2f) {
			FeelFear();
			timeOutSideLight = 0;
		}

		Vector3 forward = transform.TransformDirection(Vector3.forward);
		float curSpeed = MoveSpeed * Input.GetAxis("Vertical");
		// SimpleMove adds gravity itself and ignores any vertical part of the given speed.
		characterController.SimpleMove(forward * curSpeed);
		
		Vector3 right = transform.TransformDirection(Vector3.right);
		curSpeed = MoveSpeed * Input.GetAxis("Horizontal");
		characterController.SimpleMove(right * curSpeed);
		
		float horizontalRotation = horizontalTurnSpeed * Input.GetAxis("Mouse X");
		float verticalRotation = verticalTurnSpeed * Input.GetAxis("Mouse Y");
		transform.Rotate(-verticalRotation, horizontalRotation, 0);

		if (Input.GetButton("Jump") && IsGrounded()) {
			Vector3 jump = transform.TransformDirection(Vector3.up);
			// While Jump is held and the downward ray still hits ground, Move shifts the
			// controller up by JumpPower times deltaTime for this frame.
			characterController.Move(jump * JumpPower * Time.deltaTime);
		}

		// These calls only run when the light state differs from the overlay, so each fade starts
		// once per change.
		if(inLight && !telaMedo.Invisivel) {
			telaMedo.Desaparecer();
		} else if(!inLight && telaMedo.Invisivel) {
			telaMedo.Aparecer();
		}
	}

	internal void Freeze() {
		frozen = true;
	}
}
