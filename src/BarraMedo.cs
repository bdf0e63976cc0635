/*
 * Scales the bar_inside object along X to show a value, either at once or through a 0.4 second
 * HOTween tween of localScale.
 */
using UnityEngine;
using Holoville.HOTween;

public class BarraMedo : MonoBehaviour {

	GameObject fillBar;

	// Use this for initialization
	void Start () {
		fillBar = GameObject.Find("bar_inside");
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void SetBarSize(float size) {
		fillBar.transform.localScale = new Vector3(size + 1, 1f, 1);
	}

	public void AnimateBarSize(float size) {
		// The clamp keeps the X scale between 1 and 102, so a value of 0 still leaves a thin bar.
		size = Mathf.Clamp(size, 0, 101);
		HOTween.To(fillBar.transform, 0.4f, new TweenParms().Prop("localScale", new Vector3(size + 1, 1f, 1)));
	}

}
