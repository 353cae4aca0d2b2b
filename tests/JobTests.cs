/*
 * Every test builds a fresh game through Start. Menu, Enter and Play then walk it further: past
 * the notice and intro, into a level, and past the objective. Most steps tap a button by its drawn
 * text, taking its rect from the screen lines of the last frame. Fixed points, given from the top
 * left, are used for places the tests don't find by text. Checks read the screen lines,
 * Engine.log, and the fields of the scripts.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// One test a job of ../shared/JOBS.md, through the example's scene set-up and the stand-in's loop; then the rules
// they rest on. The stand-in's state is static, so these tests stay in one class and run one at a time.
public class JobTests {

	static MainMenu Start(bool fresh = true){
		// A temp file keeps the tests' settings apart from the example's; fresh deletes it for a
		// first start, and fresh: false keeps it to check what survives a restart.
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt");
		if(fresh) File.Delete(PlayerPrefs.path);
		// Engine state is static, so the previous test's objects and screen must be cleared before
		// Setup builds new ones.
		Engine.Reset();
		MainMenu menu = Host.Setup();
		// Drops the LoadLevel MainScene that Setup logs, so each test sees only its own entries.
		Engine.log.Clear();
		return menu;
	}

	static MainMenu Menu(bool fresh = true){
		MainMenu menu = Start(fresh);
		// The notice shows only while no acceptance is stored.
		if(Shows("\"Accept\"")) Tap("Accept");
		// 18 seconds are 900 frames at 0.02 s, enough for the intro to end.
		Engine.Wait(18);
		return menu;
	}

	static void Enter(string team){
		Tap("New Game");
		Tap(team);
		Tap("Start Game");
		// LoadLevel only queues the scene; this frame carries out the load.
		Engine.Frame();
	}

	static MainMenu Play(string team){
		MainMenu menu = Menu();
		Enter(team);
		Tap("Continue");
		return menu;
	}

	static bool Shows(string text) => Engine.screen.Any(line => line.Contains(text));

	/// <summary>
	/// First throws when no line starts so, which fails the test.
	/// </summary>
	static string Line(string start) => Engine.screen.First(line => line.StartsWith(start));

	/// <summary>
	/// Takes the first parenthesised group of the line, so "(20, 268, 192, 192)" gives [20, 268,
	/// 192, 192].
	/// </summary>
	static float[] RectOf(string start) => Regex.Match(Line(start), @"\((.*?)\)").Groups[1].Value
		.Split(", ").Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray();

	// Taps the middle of the button of that text as the last frame drew it.
	static void Tap(string button){
		float[] r = RectOf("Button \"" + button + "\"");
		// A button drawn at (100, 200, 128, 40) is tapped at (164, 220).
		Engine.Tap(r[0] + r[2] / 2, r[1] + r[3] / 2);
	}

	static float Volume(GameObject o) => o.GetComponent<AudioSource>().volume;

	[Fact]
	public void StartUpShowsCookieNoticeThenIntroThenMenu(){
		Start();
		// The first frame draws only three lines, as the notice's Box, Label and Accept button do.
		Assert.Equal(3, Engine.screen.Count);
		Tap("Accept");
		Engine.Frame();
		Assert.True(Shows("Label \"Games\"") && Shows("loadingBackground"));
		Engine.Wait(18);
		Assert.False(Shows("loadingBackground"));
		Assert.True(Shows("Label \"Main Menu\"") && Shows("\"New Game\"") && Shows("\"Settings\"") && Shows("\"About\"") && Shows("\"Quit\"") && Shows("\"logo\""));
		// The acceptance was stored by the tap above, so the restart goes straight to the intro.
		Start(fresh: false);
		Assert.False(Shows("Accept"));
		Assert.True(Shows("Label \"Games\""));
	}

	[Fact]
	public void StoreLinksOpenTheStoreAndPopupCloses(){
		Menu();
		Engine.Tap(410, 340);
		Assert.StartsWith("OpenURL market://", Engine.log.Last());
		Engine.Tap(565, 125);
		Engine.Frame();
		Assert.False(Shows("cnr2tex"));
		Engine.log.Clear();
		Engine.Tap(623, 440);
		// Single also proves that the tap logged nothing else.
		Assert.StartsWith("OpenURL market://", Engine.log.Single());
	}

	[Fact]
	public void NewGamePicksTeamAndLevelAndLoadsIt(){
		Menu();
		Tap("New Game");
		Tap("Cop");
		Assert.True(Shows("First you need to play as Robber!"));
		Tap("Start Game");
		// With Cop still locked, Start Game logs no load.
		Assert.Empty(Engine.log);
		Tap("Robber");
		Engine.Tap(207, 317);
		// The chosen team's button is tinted red.
		Assert.EndsWith("red", Line("Button \"Robber\""));
		Assert.True(Shows("\"level2p\"") && Shows("\"level1\""));
		Tap("Back");
		Assert.True(Shows("Label \"Main Menu\""));
		Tap("New Game");
		Tap("Start Game");
		// Back and New Game keep the picked team and the picture at x 207, so the city scene
		// loads.
		Assert.Equal("LoadLevel RobberCityScene", Engine.log.Single());
	}

	[Fact]
	public void StartGameLoadsTheSceneOfTeamAndLevel(){
		// Each case gives the team, the x of the level picture to tap (0 taps none and keeps the
		// default), and the scene expected.
		foreach(var (team, picture, scene) in new[]{ ("Robber", 0, "RobberBankScene"), ("Robber", 207, "RobberCityScene"), ("Cop", 69, "CopBankScene"), ("Cop", 207, "CopCityScene") }){
			// Menu resets everything per case; CopEnabled is set directly so Cop needs no unlock.
			Menu().CopEnabled = true;
			Tap("New Game");
			Tap(team);
			if(picture > 0) Engine.Tap(picture, 317);
			Tap("Start Game");
			Assert.Equal("LoadLevel " + scene, Engine.log.Single());
		}
	}

	[Fact]
	public void MenuSettingsChangeSoundSensitivityAndJoystickAndAreRemembered(){
		MainMenu menu = Menu();
		Tap("Settings");
		Engine.Tap(84, 160);
		Assert.True(Shows("\"boolOFF\""));
		Assert.Equal(0, Volume(menu.gameObject) + Volume(menu.backgroundMusic));
		// A tap on the slider at x 140 sets the camera speed to 15.
		Engine.Tap(140, 262);
		Assert.Equal(15, menu.tcontroller.cameraSpeed, 0.01);
		Tap("Huge");
		Engine.Frame();
		Assert.EndsWith("red", Line("Button \"Huge\""));
		menu = Menu(fresh: false);
		Assert.Equal(15, menu.tcontroller.cameraSpeed, 0.01);
		Assert.Equal(0, Volume(menu.gameObject) + Volume(menu.backgroundMusic));
		Tap("Settings");
		Engine.Tap(84, 160);
		// The second toggle turns both volumes back to 1.
		Assert.Equal(2, Volume(menu.gameObject) + Volume(menu.backgroundMusic));
		Tap("Huge");
		Tap("Back");
		Enter("Robber");
		Tap("Continue");
		// A 192-pixel pad on the 480 screen is drawn at 480 - 20 - 192 = 268.
		Assert.Equal("Texture \"joystick\" (20, 268, 192, 192)", Line("Texture \"joystick\""));
	}

	[Fact]
	public void AboutShowsCreditsAndBackReturns(){
		Menu();
		Tap("About");
		Assert.True(Shows("Game created by"));
		Tap("Back");
		Assert.True(Shows("Label \"Main Menu\""));
	}

	[Fact]
	public void QuitQuits(){
		Menu();
		Tap("Quit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void LevelStartShowsObjectiveThenContinueSpawnsRobberAtCheckpointRun(){
		MainMenu menu = Menu();
		Time.time = 300;
		Enter("Robber");
		Assert.True(Shows("\"cameraEffect1\"") && Shows("Hurry up to the safe"));
		float[] shake = RectOf("Texture \"cameraEffect2\"");
		Assert.True(shake[0] > -15 && shake[2] < 830, "the camera effect stays within 15 px of the screen");
		Assert.Equal(new Vector3(-3, 6, 2), menu.transform.position);
		// No enemies exist until Continue.
		Assert.Null(GameObject.FindWithTag("swats"));
		Tap("Continue");
		Assert.Equal(new Vector3(0, 1, 0), menu.transform.position);
		// Continue places the player at (0, 1, 0) facing 180 and gives team 1.
		Assert.Equal(180, menu.transform.eulerAngles.y);
		Assert.Equal(1, PlayerInfo.instance.team);
		Assert.Equal("Idle", menu.GetComponent<Animation>().playing);
		Assert.True(Checkpoints.instance.checkpointActive && Checkpoints.instance.checkpointId == 1);
		Assert.Equal(new Vector3(20, 0, -20), Checkpoints.instance.checkpointPos);
	}

	[Fact]
	public void PlayingRobberUnlocksCopForGoodAndCopHuntsRobbers(){
		Play("Robber");
		// Restarting with prefs kept proves the Cop unlock was stored, since CopEnabled is not set
		// here.
		Menu(fresh: false);
		Enter("Cop");
		Assert.Null(GameObject.FindWithTag("robbers"));
		Tap("Continue");
		Assert.Equal(2, PlayerInfo.instance.team);
		Assert.Null(GameObject.FindWithTag("swats"));
		Assert.NotNull(GameObject.FindWithTag("robbers"));
		Assert.Equal(7, MainMenu.instance.enemyes);
	}

	[Fact]
	public void JoystickMovesAndDragTurnsFasterAtHigherSensitivity(){
		MainMenu menu = Play("Robber");
		// GUI y 330 is touch y 150, so on the 144-pixel pad the stick reads (0, 0.81). Facing 180
		// turns that into -z: over 50 frames, 5 × 0.81 × 0.02 × 50 ≈ 4.03, which puts z near -4.
		Engine.Hold(92, 330, 1);
		Assert.InRange(menu.transform.position.z, -5, -3);
		Assert.Equal(0, menu.transform.position.x, 0.01);
		Engine.Drag(500, 200, 50, 0);
		// 50 × 10 × 0.02 = 10 degrees, so 180 becomes 190; at speed 20 the same drag adds 20.
		Assert.Equal(190, menu.transform.eulerAngles.y, 0.01);
		menu.tcontroller.cameraSpeed = 20;
		Engine.Drag(500, 200, 50, 0);
		Assert.Equal(210, menu.transform.eulerAngles.y, 0.01);
	}

	[Fact]
	public void NothingMovesWhileFrozenInMenuUnderObjectiveOrSettings(){
		MainMenu menu = Menu();
		// In the menu neither the pad nor dragging does anything.
		Engine.Drag(92, 330, 50, 0);
		Enter("Robber");
		Engine.Hold(92, 330, 1);
		Assert.Equal(new Vector3(-3, 6, 2), menu.transform.position);
		Tap("Continue");
		PlayerInfo.instance.freezed = true;
		Engine.Hold(92, 330, 1);
		PlayerInfo.instance.freezed = false;
		// Opening the in-game settings also stops play and hides the pad.
		Engine.Tap(44, 44);
		Engine.Hold(92, 330, 1);
		Engine.Drag(500, 200, 50, 0);
		Assert.Equal(new Vector3(0, 1, 0), menu.transform.position);
		Assert.Equal(180, menu.transform.eulerAngles.y);
		Assert.False(Shows("joystick"));
	}

	[Fact]
	public void RobberWalksIntoCheckpointRobsAndSwatsSpawn(){
		MainMenu menu = Play("Robber");
		// -225 × 10 × 0.02 = -45, turning to 135. Six seconds then walk about 24 units along
		// (0.71, -0.71), toward the zone at (20, -20).
		Engine.Drag(500, 200, -225, 0);
		Engine.Hold(92, 330, 6);
		Engine.Frame();
		Assert.True(Shows("Robbing - Don't leave this area!"));
		float robbed = menu.robbingPercent;
		for(int i = 0; i < 50; i++) Engine.Tap(700, 100);
		Assert.InRange(menu.robbingPercent - robbed, 49, 51);
		Engine.Wait(40);
		Assert.True(Shows("Robbery Complete"));
		Tap("Continue");
		Assert.Null(GameObject.FindWithTag("robbers"));
		Assert.Null(GameObject.FindWithTag("civilians"));
		Assert.NotNull(GameObject.FindWithTag("swats"));
		Assert.Equal(7, menu.enemyes);
	}

	[Fact]
	public void CheckpointFiresOnceWithinItsRadiusOnTheGround(){
		MainMenu menu = Play("Robber");
		// 5.1 from the centre on the ground: outside the zone.
		menu.transform.position = new Vector3(20, 1, -14.9f);
		Engine.Frame();
		Assert.False(menu.showRobbing);
		// 4.9 away horizontally despite y 50, but id 2 keeps the zone from firing.
		menu.transform.position = new Vector3(20, 50, -15.1f);
		Checkpoints.instance.checkpointId = 2;
		Engine.Frame();
		Assert.False(menu.showRobbing);
		Checkpoints.instance.checkpointId = 1;
		Engine.Frame();
		Assert.True(menu.showRobbing);
		// The zone switched itself off, so clearing the flag sticks.
		menu.showRobbing = false;
		Engine.Frame();
		Assert.False(menu.showRobbing);
	}

	[Fact]
	public void InGameSettingsPanelChangesSettingsAndGoesBackToMenu(){
		MainMenu menu = Play("Robber");
		Engine.Tap(44, 44);
		Assert.True(Shows("Label \"Settings\"") && Shows("Hurry up to the safe"));
		Engine.Tap(84, 160);
		Assert.Equal(0, Volume(menu.gameObject) + Volume(menu.backgroundMusic));
		Engine.Tap(84, 160);
		Assert.Equal(1.2f, Volume(menu.gameObject) + Volume(menu.backgroundMusic), 0.001);
		Tap("Small");
		Engine.Tap(44, 44);
		Engine.Frame();
		// A 96-pixel pad is drawn at 480 - 20 - 96 = 364.
		Assert.Equal("Texture \"joystick\" (20, 364, 96, 96)", Line("Texture \"joystick\""));
		Engine.Tap(44, 44);
		Tap("Main menu");
		Assert.Equal("LoadLevel MainScene", Engine.log.Last());
		Engine.Frame();
		Assert.True(Shows("Label \"Main Menu\""));
	}

	[Fact]
	public void OverlaysOfOtherScriptsShowAndAnswer(){
		MainMenu menu = Play("Robber");
		// The alert also freezes the player; Continue must unfreeze them.
		Host.Show("alert");
		Assert.True(Shows("escape from bank!"));
		Tap("Continue");
		Assert.False(PlayerInfo.instance.freezed);
		Host.Show("friendly");
		Assert.True(Shows("Cease fire!"));
		Engine.Wait(6);
		Assert.False(Shows("Cease fire!"));
		Host.Show("dead");
		Tap("Try again");
		// Try again reloads the scene being played.
		Assert.Equal("LoadLevel RobberBankScene", Engine.log.Last());
		Engine.Frame();
		Tap("Continue");
		Host.Show("passed");
		Assert.True(Shows("Mission passed!") && Shows("Now you can play as a Cop!"));
		Engine.Wait(17);
		Tap("Main menu");
		Engine.Frame();
		Assert.EndsWith("red", Line("Button \"Cops"));
	}

	[Fact]
	public void LoadingScreenShowsWhileLevelLoads(){
		Menu();
		Tap("New Game");
		Tap("Robber");
		Tap("Start Game");
		// Loading shows in the frame that queued the load and is gone once the next frame has
		// loaded it.
		Assert.True(Shows("Label \"Loading...\""));
		Engine.Frame();
		Assert.False(Shows("Loading..."));
	}
}
