/*
 * A trigger zone that marks the Player as in light on entry and out of light on exit, which the
 * Player uses to reset its fear timer.
 */
using UnityEngine;
using Holoville.HOTween;

public class LightHitArea : MonoBehaviour
{
	void OnTriggerEnter(Collider other)
	{
		if (other.name == "Player")
		{				
			other.gameObject.GetComponent<Player>().inLight = true;
		}
	}


	void OnTriggerExit(Collider other)
	{
		if (other.name == "Player")
		{
			other.gameObject.GetComponent<Player>().inLight = false;
		}
	}
}
