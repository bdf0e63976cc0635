// The start: does the engine's part. It builds in code the one scene that the scripts expect, then plays
// each stdin line "seconds Name=value ..." through the frame loop and prints what the scripts did.
// Buttons and axes are held for those seconds (Mouse_X stands for "Mouse X"); Player=x,y,z puts the player there first.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Every frame advances by this many seconds; Play turns a line's seconds into a count of
	/// frames of this length.
	/// </summary>
	public const float FrameTime = 0.02f;
	/// <summary>
	/// Seconds played since the program began, printed as t; BuildScene does not touch it, so it
	/// keeps counting after a level is loaded.
	/// </summary>
	static float clock;

	public static void Main() {
		BuildScene();
		string line;
		// Reads to the end of input; blank lines and lines starting with # are skipped, and each
		// other line prints exactly one state line.
		while((line = Console.ReadLine()) != null)
			if(line.Trim() != "" && !line.StartsWith("#"))
				Console.WriteLine(Play(line));
	}

	public static string Play(string line) {
		// The first word is the seconds to play and every later word is a Name=value pair; a pair
		// without '=' throws when pair[1] is read.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Clearing these first means a button counts as held only during the line that names it,
		// and the sounds printed are only those of this line.
		Input.state.Clear();
		AudioSource.played.Clear();
		foreach(string[] pair in words.Skip(1).Select(w => w.Split('='))) {
			// Values are parsed with the invariant culture, so 0.5 reads the same on any machine;
			// Player uses three of them, and any other name uses only the first.
			float[] v = pair[1].Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
			if(pair[0] == "Player")
				GameObject.Find("Player").transform.position = new Vector3(v[0], v[1], v[2]);
			else
				Input.state[pair[0].Replace('_', ' ')] = v[0];
		}
		// The count is rounded: "0.1" gives 5 frames and "0.58" gives 29, while a time below 0.01
		// gives none, so nothing runs and only a Player position is applied.
		for(int frames = (int)Math.Round(float.Parse(words[0], CultureInfo.InvariantCulture) / FrameTime); frames > 0; frames--) {
			Engine.Frame(FrameTime);
			clock += FrameTime;
		}
		// The state is taken before any reload, so the printed line shows the scene the frames ran
		// in.
		string state = State();
		// A level asked for during these frames is reported, then the same scene is rebuilt
		// whatever the index, and the request is cleared so it loads only once.
		if(Application.levelToLoad >= 0) {
			state += " loaded=level" + Application.levelToLoad;
			Application.levelToLoad = -1;
			BuildScene();
		}
		return state;
	}

	/// <summary>
	/// Objects are looked up by name with GameObject.Find, which sees only active objects still in
	/// the scene; a missing one throws a NullReferenceException, except the two LuzesQuarto lights,
	/// which are printed as present or not.
	/// </summary>
	static string State() {
		Transform player = GameObject.Find("Player").transform;
		Transform gameOver = GameObject.Find("GameOver").transform;
		Func<string, Transform> find = name => GameObject.Find(name)?.transform;
		// Engine.objects still holds a deactivated object but not a destroyed one, which is what
		// tells gone from hidden.
		Func<GameObject, string> key = g => !Engine.objects.Contains(g) ? "gone" : g.activeSelf ? "shown" : "hidden";
		// A sound played more than once shows with its count, two plays of Porta1 giving Porta1x2;
		// the final Replace drops the space after each comma of Vector3.ToString, giving
		// (0.0,1.0,0.0), so each field stays one word.
		return string.Join(" ", new object[] {
			"t=" + N(clock), "player=" + player.position, "rot=" + player.localEulerAngles,
			"Bravura=" + N(Get<FaseController>("FaseController").Bravura), "bar=" + N(find("bar_inside").localScale.x),
			"inLight=" + player.GetComponent<Player>().inLight, "TelaMedo=" + N(Get<SpriteRenderer>("TelaMedo").color.a),
			"LuzCasa=" + N(GameObject.Find("LuzCasa").light.intensity),
			"LuzesQuarto1=" + (find("LuzesQuarto1") != null), "LuzesQuarto2=" + (find("LuzesQuarto2") != null),
			"Chave1=" + key(Chave.Chave1), "Chave2=" + key(Chave.Chave2), "picked=" + Chave.PegouChave1 + "/" + Chave.PegouChave2,
			"Porta1=" + N(find("Porta1").localEulerAngles.y), "PortaQuarto1=" + N(find("PortaQuarto1").localEulerAngles.y),
			"Key01=" + Get<MeshRenderer>("Key01").enabled, "Key02=" + Get<MeshRenderer>("Key02").enabled,
			"GameOver=" + N(gameOver.FindChild("black-screen").GetComponent<SpriteRenderer>().color.a),
			"t1=" + N(gameOver.FindChild("t1").GetComponent<GUIText>().color.a), "t3=" + N(gameOver.FindChild("t3").GetComponent<GUIText>().color.a),
			"sounds=[" + string.Join(",", AudioSource.played.GroupBy(s => s).Select(g => g.Count() > 1 ? g.Key + "x" + g.Count() : g.Key)) + "]",
			"cursor=" + (Screen.showCursor ? "shown" : "hidden"),
			"CameraMedo=" + find("CameraMedo").position + find("CameraMedo").localEulerAngles, "Camera=" + find("Camera").localEulerAngles,
			"FloatingItem=" + find("FloatingItem").position, "Plataforma=" + find("Plataforma").position, "Caixa=" + find("Caixa").position
		}).Replace(", ", ",");
	}

	/// <summary>
	/// At most two decimals with trailing zeros dropped: 82f prints 82, 0.4f prints 0.4 and 1.234f
	/// prints 1.23.
	/// </summary>
	static string N(float value) {
		return value.ToString("0.##", CultureInfo.InvariantCulture);
	}

	public static T Get<T>(string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	static GameObject Make(string name, float x, float y, float z, GameObject parent = null, string tag = "Untagged") {
		GameObject g = new GameObject(name);
		g.tag = tag;
		g.transform.parent = parent?.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	static T Box<T>(GameObject g, float sx, float sy, float sz, bool trigger = true) where T : BoxCollider, new() {
		T box = g.AddComponent<T>();
		box.size = new Vector3(sx, sy, sz);
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>
	/// The box sits at y 1 with height 2, spanning y 0 to 2 like the player's box on the floor, so
	/// for a standing player only x and z decide contact: the player at (px, pz) touches it when
	/// both |px − x| and |pz − z| are under (size + 1) / 2, e.g. under 2 for a door of size 3.
	/// </summary>
	static GameObject Trigger(string name, float x, float z, float size, GameObject parent = null, string tag = "Untagged") {
		GameObject g = Make(name, x, 1, z, parent, tag);
		Box<BoxCollider>(g, size, 2, size);
		return g;
	}

	static AudioClip Clip(string name) {
		return new AudioClip { name = name };
	}

	/// <summary>
	/// The tag is the room's name without Interruptores, so InterruptoresQuarto1 gives Quarto1, the
	/// same tag that key and door of that room get.
	/// </summary>
	static void Switch(string name, float x, float z, GameObject room) {
		GameObject s = Trigger(name, x, z, 2, room, room.name.Replace("Interruptores", ""));
		s.AddComponent<AudioSource>();
		s.AddComponent<Interruptor>();
		Make("Forma", 0, 0.5f, 0, s).AddComponent<MeshRenderer>();
	}

	/// <summary>
	/// Every door stands at z −10; its AudioSource has the door's name, which is what
	/// AudioSource.Play records.
	/// </summary>
	static void Door(string name, float x, string tag) {
		GameObject door = Trigger(name, x, -10, 3, null, tag);
		door.AddComponent<Porta>().PortaAbrindo = door.AddComponent<AudioSource>();
	}

	static void Key(string name, float x, string tag) {
		GameObject key = Trigger(name, x, 10, 1, null, tag);
		key.AddComponent<Chave>().SomPegouChave = Clip("SomChave");
	}

	/// <summary>
	/// Engine.Load clears the previous scene, so each call gives a fresh one; static fields of the
	/// scripts, such as Chave.PegouChave1, are not reset here.
	/// </summary>
	public static void BuildScene() {
		Engine.Load(() => {
			Box<BoxCollider>(Make("Chao", 0, -0.5f, 0), 200, 1, 200, false);
			GameObject player = Make("Player", 0, 1, 0, null, "Player");
			Box<CharacterController>(player, 1, 2, 1, false);
			Player script = player.AddComponent<Player>();
			script.PlayerAudioSource = player.AddComponent<AudioSource>();
			script.MoveSpeed = 3;
			script.JumpPower = 50;
			Make("CameraMedo", 0, 10, -20).AddComponent<FearCamera>().target = player.transform;
			Make("Camera", 0, 1.6f, 0).AddComponent<MouseLook>();
			Make("FaseController", 0, 0, 0).AddComponent<FaseController>().FearDifficulty = 100;
			GameObject barra = Make("BarraMedo", 0, 0, 0);
			barra.AddComponent<BarraMedo>();
			Make("bar_inside", 0, 0, 0, barra).transform.localScale = new Vector3(101, 1, 1);
			GameObject tela = Make("TelaMedo", 0, 0, 0);
			tela.AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
			tela.AddComponent<TelaMedo>();
			GameObject gameOver = Make("GameOver", 0, 0, 0);
			Make("black-screen", 0, 0, 0, gameOver).AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
			foreach(string text in new[] { "t1", "t2", "t3" })
				Make(text, 0, 0, 0, gameOver).AddComponent<GUIText>().color = new Color(1, 0.85f, 0, 0);
			Make("LuzCasa", 0, 5, 0).AddComponent<Light>().intensity = 0.02f;
			GameObject interruptores = Make("Interruptores", 0, 0, 0);
			interruptores.AddComponent<AudioSource>();
			interruptores.AddComponent<ControladorInterruptores>();
			GameObject quarto1 = Make("InterruptoresQuarto1", 0, 0, 0), quarto2 = Make("InterruptoresQuarto2", 0, 0, 0);
			Switch("Interruptor1a", 10, 0, quarto1);
			Switch("Interruptor1b", 10, 4, quarto1);
			Switch("Interruptor2", 20, 0, quarto2);
			Make("LuzesQuarto1", 10, 3, 5).AddComponent<Light>().intensity = 1;
			Make("LuzesQuarto2", 20, 3, 5).AddComponent<Light>().intensity = 1;
			Key("Chave1", 10, "Quarto1");
			Key("Chave2", 20, "Quarto2");
			Door("Porta1", 0, "Untagged");
			Door("PortaQuarto1", 10, "Quarto1");
			// This comes after Door("Porta1") because GameObject.Find only sees objects already
			// made.
			DetectorFechaPorta detector = Trigger("DetectorFechaPorta", 0, -16, 2).AddComponent<DetectorFechaPorta>();
			detector.Porta = GameObject.Find("Porta1");
			detector.PortaFechando = detector.gameObject.AddComponent<AudioSource>();
			GameObject final = Trigger("PortaFinal", -10, 10, 3);
			final.AddComponent<AudioSource>();
			final.AddComponent<PortaFinal>();
			// Children of PortaFinal, so these offsets put them at x −10.5 and −9.5.
			Make("Key01", -0.5f, 0, 0, final).AddComponent<MeshRenderer>().enabled = false;
			Make("Key02", 0.5f, 0, 0, final).AddComponent<MeshRenderer>().enabled = false;
			RecoveryItem item = Trigger("RecoveryItem", 0, 5, 1).AddComponent<RecoveryItem>();
			item.Amount = 10;
			item.SomGet = Clip("SomGet");
			Trigger("LightHitArea", -10, -10, 4).AddComponent<LightHitArea>();
			Make("FloatingItem", 5, 1, 5).AddComponent<FloatingItem>();
			SingleLineMovement platform = Make("Plataforma", 5, 0, -5).AddComponent<SingleLineMovement>();
			platform.DeltaDistance = new Vector3(2, 0, 0);
			platform.Duration = 1;
			platform.Delay = 0.5f;
			GameObject caixa = Make("Caixa", 30, 1, 30);
			Box<BoxCollider>(caixa, 1, 1, 1, false);
			caixa.AddComponent<Rigidbody>();
			TimedAddForce push = caixa.AddComponent<TimedAddForce>();
			push.delay = 1;
			push.power = 50;
			push.direction = new Vector3(0, 0, 1);
		});
	}
}
