/*
 * A switch that turns on once, when the Player is inside its trigger and presses Interact. It
 * plays its sound, tweens the rotation of its Forma child and recolors it after the tween, then
 * reports its tag to the ControladorInterruptores on the Interruptores object.
 */
using UnityEngine;
using Holoville.HOTween;

public class Interruptor : MonoBehaviour {

	bool podeLigar, ligado;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// GetButton is true on every frame the button is held; the ligado check in FlipSwitch
		// limits each switch to one report.
		if(Input.GetButton("Interact"))
			FlipSwitch();
	}

	private void FlipSwitch() {
		if(ligado)
			return;
		if(!podeLigar)
			return;

		GetComponent<AudioSource>().Play();
		
		Transform swtch = transform.FindChild("Forma");
		Vector3 move = new Vector3(0, 0, 1.53f);
		HOTween.To(swtch, .3f, new TweenParms().Prop("localRotation", move).OnComplete(() => {
			Color corFinal = new Color(0.5992187f, 0.6109375f, 0);
			swtch.renderer.material.color = corFinal;
		}));

		ligado = true;

		GameObject interruptores = GameObject.Find("Interruptores");
		ControladorInterruptores ctrl = interruptores.GetComponent<ControladorInterruptores>();
		ctrl.AvisarAcendimento(tag);			
	}

	void OnTriggerEnter(Collider other) {
		if(other.name == "Player")
			podeLigar = true;
	}
	void OnTriggerExit(Collider other) {
		if(other.name == "Player")
			podeLigar = false;
	}
}
