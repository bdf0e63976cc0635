/*
 * Registers each key object in a static field by its Quarto1 or Quarto2 tag and hides it at start.
 * When the Player touches it, it sets the matching static picked-up flag, plays a pickup sound on
 * the player's AudioSource and destroys itself.
 */
using UnityEngine;
using Holoville.HOTween;

public class Chave : MonoBehaviour {
	public static bool PegouChave1, PegouChave2;
	public static GameObject Chave1, Chave2;
	public AudioClip SomPegouChave;

	// Use this for initialization
	void Start () {
		// The key stays hidden until ControladorInterruptores reactivates it through the static
		// reference stored below.
		gameObject.SetActive(false);
		if(tag == "Quarto1") {
			Chave1 = gameObject;
		}
		if(tag == "Quarto2") {
			Chave2 = gameObject;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter(Collider other) {
		if(other.name == "Player") {
			if(tag == "Quarto1") {
				PegouChave1 = true;
			}
			if(tag == "Quarto2") {
				PegouChave2 = true;
			}
			Player player = other.GetComponent<Player>();
			player.PlayerAudioSource.PlayOneShot(SomPegouChave, 0.3f);
			Destroy(this.gameObject);
		}
	}
}
