/*
 * Rotates its transform from the mouse axes each frame, in one of three modes: yaw and pitch
 * together, yaw only, or pitch only.
 */
using UnityEngine;


[ AddComponentMenu("Camera-Control/Mouse Look") ]
public class MouseLook : MonoBehaviour {
	
	public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }
	public RotationAxes axes = RotationAxes.MouseXAndY;

	public float sensitivityX = 1F;
	public float sensitivityY = 1F;
	
	public float minimumX = -360F;
	public float maximumX = 360F;
	
	public float minimumY = -60F;
	public float maximumY = 60F;

	/// <summary>
	/// Pitch is kept in this field rather than read back, because Euler angles read from the
	/// transform wrap to 0..360 and would break the clamp.
	/// </summary>
	private float rotationY = 0F;

	void Update() {
		// Vertical e horizontal
		if (axes == RotationAxes.MouseXAndY) {
			// Yaw builds on the current angle without a limit, while pitch is clamped; with limits
			// of ±60, a running total of 75 is held at 60.
			float rotationX = this.transform.localEulerAngles.y + Input.GetAxis("Mouse X") * sensitivityX;
			
			rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
			rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
			
			// Pitch is negated so that moving the mouse up tilts the view up.
			this.transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
			
		// Apenas horizontal
		} else if (axes == RotationAxes.MouseX) {
			// Rotate adds the yaw to the current orientation.
			this.transform.Rotate(0, Input.GetAxis("Mouse X") * sensitivityX, 0);

		// Apenas vertical
		} else {
			rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
			rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
			
			this.transform.localEulerAngles = new Vector3(-rotationY, this.transform.localEulerAngles.y, 0);
		}
	}
	
	// Use this for initialization
	void Start () {
	}
}
