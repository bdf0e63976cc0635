/*
 * A trigger that runs when the Player enters it. It dims the house through the
 * ControladorInterruptores on the Interruptores object, then closes the assigned door by playing
 * its sound and tweening its rotation back to zero over 0.67 seconds.
 */
using UnityEngine;
using Holoville.HOTween;

public class DetectorFechaPorta : MonoBehaviour {
	
	public GameObject Porta;
	private ControladorInterruptores controladorInterruptores;
	public AudioSource PortaFechando;

	void Awake() {
		controladorInterruptores = GameObject.Find("Interruptores").GetComponent<ControladorInterruptores>();
	}

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter(Collider other) {
		if(other.name == "Player") {
			controladorInterruptores.ApagarCasa();
			FecharPorta();
		}
	}

	private void FecharPorta() {
		PortaFechando.Play();
		HOTween.To(Porta.transform, .67f, new TweenParms().Prop("localRotation", new Vector3(0, 0f, 0f)));
	}
}
