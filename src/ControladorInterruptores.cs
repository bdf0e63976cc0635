using UnityEngine;
using Holoville.HOTween;

public class ControladorInterruptores: MonoBehaviour {
	private const float INTENSIDADE_LUZ_DESLIGADA 	= 0.02f;
	private const float INTENSIDADE_LUZ_LIGADA 		= 0.4f;

	private GameObject luzCasa;
	private GameObject player;
	/// <summary>
	/// Totals come from child counts in Awake; the current counts start at zero and only go up.
	/// </summary>
	private int totalInterruptoresQuarto1, numeroInterruptoresQuarto1, totalInterruptoresQuarto2, numeroInterruptoresQuarto2;

	// Use this for initialization
	void Start() {

	}

	void Awake() {
		player = GameObject.Find("Player");
		luzCasa = GameObject.Find("LuzCasa");
		totalInterruptoresQuarto1 = GameObject.Find("InterruptoresQuarto1").transform.childCount;
		totalInterruptoresQuarto2 = GameObject.Find("InterruptoresQuarto2").transform.childCount;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void AvisarAcendimento(string tag) {
		if(tag == "Quarto1")
			numeroInterruptoresQuarto1++;
		if(tag == "Quarto2")
			numeroInterruptoresQuarto2++;
		// The check uses ==, so the reveal runs once, on the switch that makes the count equal the
		// total; with 3 children, the third call triggers it.
		if(tag == "Quarto1" && numeroInterruptoresQuarto1 == totalInterruptoresQuarto1) {
			MostrarChave(tag);
			AcendeCasa(tag);
		}
		if(tag == "Quarto2" && numeroInterruptoresQuarto2 == totalInterruptoresQuarto2) {
			MostrarChave(tag);
			AcendeCasa(tag);
		}
	}

	private void MostrarChave(string tag) {
		GameObject chave = null;
		if(tag == "Quarto1") {
			chave = Chave.Chave1;
		}
		if(tag == "Quarto2") {
			chave = Chave.Chave2;
		}
		// chave stays null for any other tag, but AvisarAcendimento only calls this with Quarto1
		// or Quarto2, after Chave.Start has stored the references.
		chave.SetActive(true);
	}

	private void AcendeCasa(string tag) {
		GetComponent<AudioSource>().Play();
		player.GetComponent<Player>().inLight = true;
		luzCasa.light.intensity = INTENSIDADE_LUZ_LIGADA;
		// The object name is built from the tag, for example LuzesQuarto1.
		GameObject luzes = GameObject.Find("Luzes" + tag);
		Destroy(luzes);
	}

	public void ApagarCasa() {
		player.GetComponent<Player>().inLight = false;
		luzCasa.light.intensity = INTENSIDADE_LUZ_DESLIGADA;
	}

	public bool TodosInterruptoresAcesos(string tag) {
		if(tag == "Quarto1")
			return numeroInterruptoresQuarto1 == totalInterruptoresQuarto1;
		if(tag == "Quarto2")
			return numeroInterruptoresQuarto2 == totalInterruptoresQuarto2;
		// Any other tag counts as not lit.
		return false;
	}
}
