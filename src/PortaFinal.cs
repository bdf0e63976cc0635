/*
 * The final door takes the keys while the Player is inside its trigger and presses Interact. Each
 * key that the Chave static flags show as picked up, and that is not yet inserted, is shown as
 * Key01 or Key02 and rotated into place. When both keys are in, the door plays its sound once and
 * asks FaseController for the win text.
 */
using UnityEngine;
using Holoville.HOTween;

public class PortaFinal : MonoBehaviour {
	bool perto;
	bool inseriuChave1, inseriuChave2, zerou;
	FaseController faseController;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(perto && Input.GetButton("Interact")) {
			InsereChaves();
		}
	}

	void Awake() {
		faseController = GameObject.Find("FaseController").GetComponent<FaseController>();
	}

	void InsereChaves() {
		// Keys can be inserted on separate visits; each inserted flag keeps a key from being
		// placed twice.
		if(Chave.PegouChave1 && !inseriuChave1) {
			InserirChaveEspecifica(1);
		}
		if(Chave.PegouChave2 && !inseriuChave2) {
			InserirChaveEspecifica(2);
		}

		// The sound and the win screen play once, when both keys are in.
		if(inseriuChave1 && inseriuChave2 && !zerou) {
			zerou = true;
			GetComponent<AudioSource>().Play();
			faseController.ShowZeramentoScreen();
		}
	}

	void InserirChaveEspecifica(int chave) {
		GameObject chaveObjeto = null;
		if(chave == 1) {
			inseriuChave1 = true;
			chaveObjeto = GameObject.Find("Key01");
		}
		if(chave == 2) {
			inseriuChave2 = true;
			chaveObjeto = GameObject.Find("Key02");
		}
		// chaveObjeto is set only for 1 or 2, which are the only values InsereChaves passes.
		MeshRenderer renderer = chaveObjeto.GetComponent<MeshRenderer>();
		renderer.enabled = true;
		HOTween.To(chaveObjeto.transform, .7f, new TweenParms().Prop("localRotation", new Vector3(90, 88, 82)));
	}

	void OnTriggerEnter(Collider other) {
		if(other.name == "Player")
			perto = true;
	}
	
	void OnTriggerExit(Collider other) {
		if(other.name == "Player")
			perto = false;
	}
}
