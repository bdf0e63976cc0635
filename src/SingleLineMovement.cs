/*
 * Moves the object back and forth along DeltaDistance with no end. Each linear tween lasts
 * Duration and starts after Delay, and when it completes it starts the opposite tween, so the two
 * methods call each other through OnComplete.
 */
using UnityEngine;
using Holoville.HOTween;

public class SingleLineMovement : MonoBehaviour {
	
	public Vector3 DeltaDistance;
	public float Duration;
	public float Delay;
	
	// Use this for initialization
	void Start () {
		CaminhoNormal();
	}

	void CaminhoNormal() {
		// The target comes from the position at the start of each leg; from (0,0,0) with a delta
		// of (2,0,0) the object goes to (2,0,0) and back, because each tween ends exactly at its
		// target.
		Vector3 deltaTarget = new Vector3(transform.localPosition.x + DeltaDistance.x,
										  transform.localPosition.y + DeltaDistance.y,
										  transform.localPosition.z + DeltaDistance.z);
		// The callback only schedules the next tween, and Delay is applied again on every leg.
		HOTween.To(gameObject.transform, Duration, new TweenParms().Prop("localPosition", deltaTarget).Delay(Delay).Ease(EaseType.Linear).OnComplete(() => {
			CaminhoReverso();
		}));
	}

	void CaminhoReverso() {
		Vector3 deltaTarget = new Vector3(transform.localPosition.x - DeltaDistance.x,
		                                  transform.localPosition.y - DeltaDistance.y,
		                                  transform.localPosition.z - DeltaDistance.z);
		HOTween.To(gameObject.transform, Duration, new TweenParms().Prop("localPosition", deltaTarget).Delay(Delay).Ease(EaseType.Linear).OnComplete(() => {
			CaminhoNormal();
		}));
	}

	// Update is called once per frame
	void Update () {
		
	}
}
