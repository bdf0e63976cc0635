/*
 * Pushes its Rigidbody by direction times power at once and again every delay seconds; each
 * coroutine starts the next one after its wait.
 */
using UnityEngine;
using System.Collections;

public class TimedAddForce : MonoBehaviour {
	public float delay;
	public float power;
	public Vector3 direction;
	
	Rigidbody rigid_body;

	// Use this for initialization
	void Start () {
		rigid_body = GetComponent<Rigidbody>();
		StartCoroutine(AddForceAndWait(delay));
	}
	
	IEnumerator AddForceAndWait(float delay) {
		rigid_body.AddForce(direction * power);
		yield return new WaitForSeconds(delay);
		StartCoroutine(AddForceAndWait(delay));
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
