// The host's part, as the scenes and the device would do it: it creates the objects that the scenes hold,
// passes taps and waits typed on standard input to the engine's stand-in, and prints its screen.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host {

	// The player with its scripts and camera, the music, and in each game level its SWATs, robbers and civilians.
	public static MainMenu Setup(){
		GameObject player = new GameObject("Player");
		player.AddComponent<AudioSource>();
		player.AddComponent<Animation>();
		MainMenu menu = player.AddComponent<MainMenu>();
		PlayerController controller = player.AddComponent<PlayerController>();
		player.AddComponent<PlayerInfo>();
		player.AddComponent<Checkpoints>();
		controller.playerCamera = new GameObject("PlayerCamera").transform;
		controller.joystick = new Texture2D(128, 128) { name = "joystick" };
		new GameObject("BackgroundMusic") { tag = "backmusic" }.AddComponent<AudioSource>();
		menu.tcontroller = controller;
		menu.bigButton = new GUIStyle();
		menu.smallButton = new GUIStyle();
		foreach (var field in typeof(MainMenu).GetFields().Where(f => typeof(Texture).IsAssignableFrom(f.FieldType))) {
			bool popup = field.Name == "cnr2tex";
			field.SetValue(menu, new Texture2D(popup ? 400 : 128, popup ? 300 : 128) { name = field.Name });
		}
		Engine.levels = new[] { "MainScene", "RobberBankScene", "CopBankScene", "RobberCityScene", "CopCityScene" };
		Engine.buildLevel = level => {
			if (level != "MainScene")
				foreach (string tag in new[] { "swats", "robbers", "civilians" }) new GameObject(tag) { tag = tag };
		};
		Application.LoadLevel("MainScene");
		Engine.Frame();
		Engine.Frame();
		return menu;
	}

	// What the game's other scripts (enemies, health, the mission's end) raise through MainMenu.instance.
	public static void Show(string overlay){
		MainMenu menu = MainMenu.instance;
		if (overlay == "alert") { menu.showAlert = true; PlayerInfo.instance.freezed = true; }
		if (overlay == "dead") menu.showDeadMessage = true;
		if (overlay == "passed") menu.showRobMissionComplete = true;
		if (overlay == "friendly") menu.showFriendlyWarn = 1;
		Engine.Frame();
	}

	static void Print(){
		Console.WriteLine("----");
		foreach (string line in Engine.screen.Concat(Engine.log)) Console.WriteLine(line);
		Engine.log.Clear();
		MainMenu menu = MainMenu.instance;
		Console.WriteLine($"player {menu.transform.position} heading {menu.transform.eulerAngles.y:0.#} anim {menu.GetComponent<Animation>().playing}"
			+ $" volume {menu.GetComponent<AudioSource>().volume} music {menu.backgroundMusic.GetComponent<AudioSource>().volume}");
	}

	public static void Main(){
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Setup();
		Print();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			float Number(int i) => float.Parse(word[i]);
			switch (word.FirstOrDefault()) {
				case "tap": Engine.Tap(Number(1), Number(2)); break;
				case "hold": Engine.Hold(Number(1), Number(2), Number(3)); break;
				case "drag": Engine.Drag(Number(1), Number(2), Number(3), Number(4)); break;
				case "wait": Engine.Wait(Number(1)); break;
				case "show": Show(word[1]); break;
				default: Console.WriteLine("commands: tap X Y, hold X Y SECONDS, drag X Y DX DY, wait SECONDS, show alert|dead|passed|friendly"); continue;
			}
			Print();
		}
	}
}
