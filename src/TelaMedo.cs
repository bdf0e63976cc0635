/*
 * A fear overlay sprite that fades to full opacity or to transparent over 0.4 seconds, and reports
 * whether it is meant to be hidden.
 */
using UnityEngine;
using Holoville.HOTween;

public class TelaMedo : MonoBehaviour {
	/// <summary>
	/// Starts false, so the overlay counts as invisible until Aparecer; the flag changes when the
	/// method is called, before the fade ends.
	/// </summary>
	bool visivel;
	SpriteRenderer spriteRender;

	// Use this for initialization
	void Start () {
		spriteRender = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public bool Invisivel {
		get{return !visivel;}
	}

	public void Aparecer() {
		visivel = true;
		HOTween.To(spriteRender, 0.4f, new TweenParms().Prop("color", new Color(1f, 1f, 1f, 1f)));
	}

	public void Desaparecer() {
		visivel = false;
		HOTween.To(spriteRender, 0.4f, new TweenParms().Prop("color", new Color(1f, 1f, 1f, 0f)));
	}
}
