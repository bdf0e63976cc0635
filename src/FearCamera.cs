/*
 * Each frame, moves the camera toward a point in the target's local space, height above it and
 * distance behind it or in front of it, and then turns the camera to face the target.
 */
using UnityEngine;

public class FearCamera : MonoBehaviour {
  public Transform target;

  public float distance = 6.0f;
  public float height = 3.0f;
  public float damping = 5.0f;
  public bool smoothRotation = true;

  public bool followBehind = true;

  public float rotationDamping = 10.0f;

  // Update is called once per frame
  void Update () {
    Vector3 wantedPosition;
    
    if(followBehind)
      wantedPosition = target.TransformPoint(0, height, -distance); 
    else
      wantedPosition = target.TransformPoint(0, height, distance);
    
    // Lerp by deltaTime times damping closes a fraction of the gap each frame, about 8% at 60 fps
    // with damping 5, which gives a lagging follow.
    transform.position = Vector3.Lerp (transform.position, wantedPosition, Time.deltaTime * damping);
    
    if (smoothRotation) {
      Quaternion wantedRotation = Quaternion.LookRotation(target.position - transform.position, target.up);
      // Rotation uses the same fraction scheme; without smoothRotation the camera snaps to look at
      // the target.
      transform.rotation = Quaternion.Slerp (transform.rotation, wantedRotation, Time.deltaTime * rotationDamping);
    }
    else transform.LookAt (target, target.up);
  }
}
