/*
 * A door that opens once when the Player is inside its trigger and presses Interact. It plays its
 * sound and tweens its rotation to 85.7 degrees around Y over 1.67 seconds. An untagged door opens
 * without conditions. A tagged door opens only after ControladorInterruptores reports all switches
 * on in the room named by its tag.
 */
using UnityEngine;
using Holoville.HOTween;

public class Porta : MonoBehaviour {

	bool pertoDaPorta;
	bool jaEstaAberta;
	private ControladorInterruptores controladorInterruptores;
	public AudioSource PortaAbrindo;

	// Use this for initialization
	void Start () {
	}

	void Awake() {
		controladorInterruptores = GameObject.Find("Interruptores").GetComponent<ControladorInterruptores>();
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetButton("Interact")) {
			if(tag == "Untagged") {
				TentaAbrirPorta();
			} else if (controladorInterruptores.TodosInterruptoresAcesos(this.tag)) {
				TentaAbrirPorta();
			}
		}
	}

	private void TentaAbrirPorta() {
		if(jaEstaAberta) {
			return;
		}

		if(!pertoDaPorta)
			return;

		PortaAbrindo.Play();

		// Set at once so that later frames with Interact held do not restart the tween.
		jaEstaAberta = true;
		HOTween.To(transform, 1.67f, new TweenParms().Prop("localRotation", new Vector3(0, 85.7f, 0f)));
	}

	void OnTriggerEnter(Collider other) {
		if(other.name == "Player")
			pertoDaPorta = true;
	}

	void OnTriggerExit(Collider other) {
		if(other.name == "Player")
			pertoDaPorta = false;
	}
}
