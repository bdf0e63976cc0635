// One short test for each thing the game does, through the example's scene, then the branches they rest on.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests run one at a time, by the assembly attribute, because the engine, input and sound list are
/// static and shared by all of them.
/// </summary>
public class GameTests {
	/// <summary>
	/// xUnit makes a new instance for each test, so every test starts on a fresh scene; the key
	/// flags are static and BuildScene leaves them, so they are reset here.
	/// </summary>
	public GameTests() {
		Chave.PegouChave1 = Chave.PegouChave2 = false;
		Program.BuildScene();
	}

	static Transform At(string name) {
		return GameObject.Find(name).transform;
	}

	static float Bravura { get { return Program.Get<FaseController>("FaseController").Bravura; } }
	static bool Played(string sound) { return AudioSource.played.Contains(sound); }

	/// <summary>
	/// Presses both Quarto1 switches, at z 0 and 4, then stands on Chave1, and does the same for
	/// the one Quarto2 switch and Chave2; each line is 5 frames.
	/// </summary>
	static void PickBothKeys() {
		foreach(string line in new[] { "0.1 Interact=1 Player=10,1,0", "0.1 Interact=1 Player=10,1,4", "0.1 Player=10,1,10",
		                               "0.1 Interact=1 Player=20,1,0", "0.1 Player=20,1,10" })
			Program.Play(line);
	}

	[Fact]
	public void FearDrainsInTheDarkByFearDifficulty() {
		Program.Play("2");
		// 100 frames of 0.02 s: nine stays of more than 0.2 s, each 0.02 x 100.
		Assert.Equal(82, Bravura, 3);
		Assert.Equal(1, Program.Get<SpriteRenderer>("TelaMedo").color.a);
		// (−10, −10) is inside LightHitArea, where a second passes with Bravura unchanged.
		Program.Play("1 Player=-10,1,-10");
		Assert.Equal(82, Bravura, 3);
		Assert.Equal(83, At("bar_inside").localScale.x, 3);
		Assert.Equal(0, Program.Get<SpriteRenderer>("TelaMedo").color.a);
	}

	[Fact]
	public void GameOverFreezesThePlayerAndStartLoadsLevelZero() {
		Program.Play("14");
		Assert.Equal(0, Bravura);
		Transform screen = At("GameOver");
		Assert.Equal(0.4f, screen.FindChild("black-screen").GetComponent<SpriteRenderer>().color.a, 3);
		Assert.Equal(1, screen.FindChild("t2").GetComponent<GUIText>().color.a, 3);
		Assert.Equal(100, screen.FindChild("t1").GetComponent<GUIText>().fontSize);
		Program.Play("0.5 Vertical=1");
		Assert.Equal(0, At("Player").position.z);
		// Start makes the scripts ask for level 0, Play rebuilds the scene, and the new
		// FaseController begins at 100 again.
		Assert.Contains("loaded=level0", Program.Play("0.1 Start=1"));
		Assert.Equal(100, Bravura);
	}

	[Fact]
	public void RecoveryItemRestoresCourageOnceAndStaysWithinLimits() {
		// (0, 5) is the RecoveryItem trigger; afterwards Find returns null as the item is no
		// longer active in the scene.
		Program.Play("0.1 Player=0,1,5");
		Assert.Equal(100, Bravura);
		Assert.True(Played("SomGet"));
		Assert.Null(GameObject.Find("RecoveryItem"));
		// A fresh scene brings the item back, so it can be taken again after 3 s of dark.
		Program.BuildScene();
		Program.Play("3");
		Program.Play("0.02 Player=0,1,5");
		Assert.Equal(74 + 10 * 0.02f * 100, Bravura, 3);
	}

	[Fact]
	public void AllSwitchesOfARoomLightItAndShowItsKey() {
		// At (10, 0) the player touches Interruptor1a only: Interruptor1b at z 4 is 4 away, more
		// than the 1.5 reach of a size 2 trigger.
		Program.Play("0.1 Interact=1 Player=10,1,0");
		Assert.True(Played("Interruptor1a"));
		Assert.False(Chave.Chave1.activeSelf);
		Program.Play("0.5 Interact=1 Player=10,1,4");
		Assert.True(Chave.Chave1.activeSelf);
		Assert.False(Chave.Chave2.activeSelf);
		Assert.True(Played("Interruptores"));
		Assert.Equal(0.4f, GameObject.Find("LuzCasa").light.intensity);
		Assert.Null(GameObject.Find("LuzesQuarto1"));
		Assert.NotNull(GameObject.Find("LuzesQuarto2"));
		Assert.True(Program.Get<Player>("Player").inLight);
		Transform forma = At("Interruptor1b").FindChild("Forma");
		Assert.Equal(1.53f, forma.localEulerAngles.z, 2);
		Assert.Equal(0.6109375f, forma.renderer.material.color.g);
	}

	[Fact]
	public void InteractOutsideATriggerDoesNothing() {
		// At the origin no trigger is touched: the nearest, RecoveryItem at z 5, needs z above 4.
		Program.Play("2 Interact=1");
		Assert.Empty(AudioSource.played);
		Assert.Equal(0, At("Porta1").localEulerAngles.y);
		Assert.Equal(0, At("Interruptor1a").FindChild("Forma").localEulerAngles.z);
	}

	[Fact]
	public void KeysHideAtStartAndArePickedByTag() {
		Program.Play("0.1");
		Assert.Null(GameObject.Find("Chave1"));
		PickBothKeys();
		Assert.True(Chave.PegouChave1 && Chave.PegouChave2);
		Assert.True(Played("SomChave"));
		Assert.DoesNotContain(Chave.Chave2, Engine.objects);
	}

	[Fact]
	public void DoorsOpenOnceAndTheDetectorClosesOne() {
		// PortaQuarto1 is tagged Quarto1 and stays shut here, before the keys are picked.
		Program.Play("2 Interact=1 Player=10,1,-10");
		Assert.Equal(0, At("PortaQuarto1").localEulerAngles.y);
		Program.Play("2 Interact=1 Player=0,1,-10");
		Assert.Equal(85.7f, At("Porta1").localEulerAngles.y, 2);
		Assert.Single(AudioSource.played, "Porta1");
		// (0, −16) is the DetectorFechaPorta trigger.
		Program.Play("1 Player=0,1,-16");
		Assert.Equal(0, At("Porta1").localEulerAngles.y, 2);
		Assert.True(Played("DetectorFechaPorta"));
		Assert.Equal(0.02f, GameObject.Find("LuzCasa").light.intensity);
		PickBothKeys();
		Program.Play("2 Interact=1 Player=10,1,-10");
		Assert.Equal(85.7f, At("PortaQuarto1").localEulerAngles.y, 2);
	}

	[Fact]
	public void FinalDoorTakesEachKeyOnceAndWinsWithBoth() {
		// These light Quarto1 and take Chave1 only, so at PortaFinal (−10, 10) only Key01 shows.
		Program.Play("0.1 Interact=1 Player=10,1,0");
		Program.Play("0.1 Interact=1 Player=10,1,4");
		Program.Play("0.1 Player=10,1,10");
		Program.Play("2 Interact=1 Player=-10,1,10");
		Assert.True(Program.Get<MeshRenderer>("Key01").enabled);
		Assert.False(Program.Get<MeshRenderer>("Key02").enabled);
		Assert.Empty(AudioSource.played);
		Assert.Equal(90, At("Key01").localEulerAngles.x, 1);
		PickBothKeys();
		Program.Play("0.02 Interact=1 Player=-10,1,10");
		Assert.True(Program.Get<MeshRenderer>("Key02").enabled);
		Assert.True(Played("PortaFinal"));
		Program.Play("2");
		Assert.Equal(1, At("GameOver").FindChild("t3").GetComponent<GUIText>().color.a, 3);
		Assert.Equal(0, At("GameOver").FindChild("t1").GetComponent<GUIText>().color.a);
	}

	[Fact]
	public void LightAreaSetsInLightOnEnterAndExit() {
		Program.Play("0.1 Player=-10,1,-10");
		Assert.True(Program.Get<Player>("Player").inLight);
		Program.Play("0.1 Player=0,1,0");
		Assert.False(Program.Get<Player>("Player").inLight);
	}

	[Fact]
	public void PlayerMovesTurnsAndJumps() {
		// 50 frames with MoveSpeed 3 move the player 3 on z and −3 on x.
		Program.Play("1 Vertical=1 Horizontal=-1");
		Assert.Equal(3, At("Player").position.z, 3);
		Assert.Equal(-3, At("Player").position.x, 3);
		Assert.False(Screen.showCursor);
		Program.Play("0.02 Jump=1");
		Assert.Equal(2, At("Player").position.y, 3);
		// Held on, Jump hops again only from the floor and does not keep rising.
		Program.Play("1 Jump=1");
		Assert.True(At("Player").position.y <= 2);
		Program.Play("1");
		Assert.Equal(1, At("Player").position.y, 3);
		// Mouse_X is read as the axis "Mouse X".
		Program.Play("0.5 Mouse_X=2");
		Assert.Equal(100, At("Player").localEulerAngles.y, 2);
	}

	[Fact]
	public void FearCameraFollowsBehindItsTarget() {
		Program.Play("3");
		Assert.Equal(new Vector3(0, 4, -6).ToString(), At("CameraMedo").position.ToString());
		Assert.Equal(26.57f, At("CameraMedo").localEulerAngles.x, 1);
		Program.Get<FearCamera>("CameraMedo").smoothRotation = false;
		Program.Play("0.02 Player=0,1,-12");
		Assert.Equal(180, At("CameraMedo").localEulerAngles.y, 1);
	}

	[Fact]
	public void MouseLookTurnsInEachModeWithPitchClamped() {
		MouseLook look = Program.Get<MouseLook>("Camera");
		// The mode is set before each Play, so the frames that follow use it.
		look.axes = MouseLook.RotationAxes.MouseX;
		Program.Play("0.5 Mouse_X=1 Mouse_Y=1");
		Assert.Equal(new Vector3(0, 25, 0).ToString(), At("Camera").localEulerAngles.ToString());
		look.axes = MouseLook.RotationAxes.MouseY;
		Program.Play("0.5 Mouse_X=1 Mouse_Y=-1");
		Assert.Equal(new Vector3(25, 25, 0).ToString(), At("Camera").localEulerAngles.ToString());
		look.axes = MouseLook.RotationAxes.MouseXAndY;
		Program.Play("2 Mouse_X=1 Mouse_Y=10");
		Assert.Equal(new Vector3(300, 125, 0).ToString(), At("Camera").localEulerAngles.ToString());
	}

	[Fact]
	public void PropsBobSlideAndArePushed() {
		Program.Play("0.6");
		Assert.Equal(1.1f, At("FloatingItem").position.y, 2);
		Program.Play("0.58");
		Assert.Equal(1, At("FloatingItem").position.y, 2);
		Program.Play("0.42");
		// By 1.6 s in all (0.6 + 0.58 + 0.42), past its 0.5 s Delay and 1 s Duration, the platform
		// is at its start x 5 plus the DeltaDistance 2.
		Assert.Equal(7, At("Plataforma").position.x, 3);
		Program.Play("1.6");
		Assert.Equal(5, At("Plataforma").position.x, 3);
		// Each push every second adds 1 to the speed: every second it goes 1 further than the second before.
		float z0 = At("Caixa").position.z;
		Program.Play("1");
		float z1 = At("Caixa").position.z;
		Program.Play("1");
		// z2 − 2·z1 + z0 is (z2 − z1) − (z1 − z0), how much further the box went in the second of
		// these seconds than in the first.
		Assert.Equal(1, At("Caixa").position.z - 2 * z1 + z0, 3);
	}
}
