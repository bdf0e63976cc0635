/*
 * A pickup that heals the Player by Amount through Player.Recuperar, plays its sound on the
 * player's AudioSource and destroys itself.
 */
using UnityEngine;
using Holoville.HOTween;

public class RecoveryItem : MonoBehaviour {
	public float Amount;
	public AudioClip SomGet;

	void Update () {
		
	}

	void OnTriggerEnter(Collider other) {
		if(other.name == "Player") {
			Player player = other.GetComponent<Player>();
			player.Recuperar(Amount);
			player.PlayerAudioSource.PlayOneShot(SomGet);
			Destroy(this.gameObject);
		}
	}
}
