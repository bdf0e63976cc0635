/*
 * Holds the player's courage value, Bravura, kept between 0 and 100, and lowers it by the given
 * time multiplied by FearDifficulty. Each change animates the fear bar, and reaching zero switches
 * the level to game over. After that, every frame freezes the Player and reloads level 0 while
 * Start is pressed. It also fades in the game-over texts and a separate win text on the GameOver
 * object.
 */
using UnityEngine;
using Holoville.HOTween;

public class FaseController : MonoBehaviour {

	private BarraMedo barraMedo;
	public float FearDifficulty = 1f;
	public float Bravura = 100f;

	private bool gameOver;

	void Awake() {
		barraMedo = GameObject.Find("BarraMedo").GetComponent<BarraMedo>();
	}

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if(gameOver) {
			GameObject.Find("Player").GetComponent<Player>().Freeze();
			if(Input.GetButton("Start"))
				Application.LoadLevel(0);
		}
	}

	/// <summary>
	/// Negative input raises Bravura, which is how Player.Recuperar heals; 100 minus 0.25 at
	/// difficulty 1 leaves 99.75.
	/// </summary>
	public void TakeFearDamage(float deltaTime) {
		// After game over, later damage or healing is ignored, so the value stays at zero.
		if(gameOver)
			return;
		Bravura -= deltaTime * FearDifficulty;

		if(Bravura < 0)
			Bravura = 0;
		if(Bravura > 100)
			Bravura = 100;
		
		barraMedo.AnimateBarSize(Bravura);
		CheckGameOver();
	}

	private void CheckGameOver() {
		if(Bravura <= 0) {
			gameOver = true;
			ShowGameOverScreen();
		}
	}

	private void ShowGameOverScreen() {
		GameObject screen = GameObject.Find("GameOver");
		SpriteRenderer bg = screen.transform.FindChild("black-screen").GetComponent<SpriteRenderer>();
		GUIText title = screen.transform.FindChild("t1").GetComponent<GUIText>();
		GUIText subtitle = screen.transform.FindChild("t2").GetComponent<GUIText>();
		// Font sizes follow screen width; a width of 1300 pixels gives sizes of 100 and 50.
		title.fontSize = Screen.width/13;
		subtitle.fontSize = Screen.width/26;

		HOTween.To(bg, 1f, new TweenParms().Prop("color", new Color(1f, 1f, 1f, 0.4f))); 
		// The texts wait one second, which is when the background fade ends.
		HOTween.To(title, 0.7f, new TweenParms().Prop("color", new Color(1f, 0.85f, 0f, 1f)).Delay(1f));
		HOTween.To(subtitle, 0.7f, new TweenParms().Prop("color", new Color(1f, 0.85f, 0f, 1f)).Delay(1f));
	}

	public void ShowZeramentoScreen() {
		GameObject screen = GameObject.Find("GameOver");
		GUIText title = screen.transform.FindChild("t3").GetComponent<GUIText>();
		title.fontSize = Screen.width/13;

		HOTween.To(title, 0.7f, new TweenParms().Prop("color", new Color(1f, 0.85f, 0f, 1f)).Delay(1f));
	}
}
