using UnityEngine;
using Holoville.HOTween;

public class FloatingItem : MonoBehaviour {

	// Use this for initialization
	void Start () {
		float x = transform.localPosition.x;
		float y = transform.localPosition.y;
		float z = transform.localPosition.z;
		// The item bobs 0.1 units up from its start position and back forever; loops -1 makes it
		// endless.
		Tweener t = HOTween.To(transform, .58f, new TweenParms().Prop("localPosition", new Vector3(x, y+0.1f, z)));
		t.loops = -1;
		t.loopType = LoopType.Yoyo;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

}
