/*
 * Builds a whole scene in code, drives it one frame at a time and prints a one-line summary after
 * each command. The constructor clears the static scene, fixes the screen size and the frame time,
 * then attaches each script to its objects and wires up their fields. The block and the tree are
 * kept out of the scene as templates. Do turns a command into simulated input frames, or into a
 * contact message followed by a frame. It then returns state, which reads the game's fields, the
 * labels, the player's transform, the object counts and the labels drawn by a repaint.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// The engine's part for the scripts in src/: lays out their scene, runs its frames at 60 a second
/// and plays typed commands.
/// </summary>
public class stage {
	public game Game;
	public GameObject Player, Ground, Edge;
	public GUIText Score, Record;
	public GUITexture StartButton;

	public stage () {
		// Scene state is static, so without this each new stage (one per test) would also run the
		// objects of the previous one.
		Scene.objects.Clear ();
		// Scripts are ordered by this value, with 0 as the default, so game's Update runs after
		// every other script in the same frame.
		Scene.executionOrder[typeof(game)] = 1; // game.Update clears started after the others read it
		Application.isPlaying = true;
		Screen.width = 800;
		Screen.height = 480;
		Time.deltaTime = Time.smoothDeltaTime = 1f / 60;

		Game = make ("game").AddComponent<game> ();
		make ("touch").AddComponent<touchbegan> ();
		Game.GameOver = make ("GameOver");
		Game.GamePlay = make ("GamePlay");
		Game.Menu = make ("Menu");
		Game.Normal = make ("Normal");
		// All three styles are one shared instance.
		Game.scoreStyle = Game.labelNormal = Game.labelSmale = new GUIStyle ();
		// The rects are in pixels: Again covers 280..380 × 180..230, so "tap 300 200" hits it, and
		// Close covers 700..800 × 430..480.
		gui<GUIText, button_again> ("button_again", Game.GameOver, 280, 180, 100, 50);
		Score = gui<GUIText, text_currentscore> ("text_currentscore", Game.GamePlay, 350, 215, 100, 50);
		gui<GUIText, button_play> ("button_play", Game.Menu, 350, 215, 100, 50);
		gui<GUIText, button_close> ("button_close", Game.Menu, 700, 430, 100, 50);
		Record = gui<GUIText, text_higscore> ("text_higscore", Game.Normal, 650, 0, 150, 50);
		StartButton = gui<GUITexture, button> ("start", Game.Normal, 0, 0, 100, 100);
		StartButton.gameObject.AddComponent<buttonStart> ();
		var look = StartButton.GetComponent<button> ();
		look.button1 = new Texture2D { name = "button1" };
		look.button2 = new Texture2D { name = "button2" };

		Player = make ("player");
		Player.tag = "Player";
		Player.AddComponent<Collider2D> ();
		Player.AddComponent<player> ().gameScript = Game;
		Ground = make ("ground", 0, -5);
		Ground.AddComponent<down> ();
		Edge = make ("edge", -10);
		Edge.AddComponent<deleteBlocks> ();

		var tree = new GameObject ("BigTree");
		tree.AddComponent<BigTree> ();
		tree.AddComponent<BackgroundObject> ();
		var background = make ("background").AddComponent<Background> ();
		background.BackgroundSpawn = make ("BackgroundSpawn", 12, -3);
		background.BigTreeObject = tree;
		background.BigTreeSpawnTime = 3;

		var block = new GameObject ("block");
		var main = block.AddComponent<block> ();
		block.AddComponent<Collider2D> ();
		main.up = piece ("up", main, 5);
		main.down = piece ("down", main, -5);
		var spawner = make ("blockspawner", 10).AddComponent<blockspawner> ();
		spawner.Blocks = new ();
		spawner.BlockNormal = Game.BlockNormal = block;
	}

	/// <summary>
	/// Scene.Add also adds any children, but only those that exist at the time of the call.
	/// </summary>
	GameObject make (string name, float x = 0, float y = 0) {
		var g = new GameObject (name);
		g.transform.position = new Vector3 (x, y);
		Scene.Add (g);
		return g;
	}

	/// <summary>
	/// The element is a child of its panel, and touchbegan only hit-tests elements in active
	/// objects, so a hidden panel's buttons ignore taps. The panel was added to the scene before
	/// this child existed, so the child must be added on its own.
	/// </summary>
	E gui<E, S> (string name, GameObject panel, float x, float y, float width, float height)
		where E : GUIElement, new () where S : MonoBehaviour, new () {
		var g = new GameObject (name, panel);
		g.AddComponent<S> ();
		var e = g.AddComponent<E> ();
		e.screenRect = new Rect (x, y, width, height);
		Scene.Add (g);
		return e;
	}

	/// <summary>
	/// The pieces are children of the template, so Instantiate copies them and remaps up and down
	/// to the copy's own pieces. They are at y 5 and -5, a gap of 10, while the template is at the
	/// origin.
	/// </summary>
	static GameObject piece (string name, block main, float y) {
		var g = new GameObject (name, main.gameObject);
		g.transform.position = new Vector3 (0, y);
		g.AddComponent<block_panel> ().BlockMain = main;
		g.AddComponent<Collider2D> ();
		return g;
	}

	/// <summary>
	/// One frame with the given touches; input is cleared after it.
	/// </summary>
	public void frame (params Touch[] touches) {
		// The touches last exactly one frame, and the button press is cleared as well, so
		// GetButtonDown is true only in that frame.
		Input.touches = touches;
		Scene.Frame ();
		Input.touches = new Touch[0];
		Input.buttonDown = null;
	}

	public string Do (string line) {
		line = line.Trim ();
		var word = line.Split (' ', System.StringSplitOptions.RemoveEmptyEntries);
		// This is the earliest-added block among the active objects, or null when none has been
		// spawned. The template is never added, so it is never found here.
		var oldest = Object.FindObjectsOfType<block> ().FirstOrDefault ();
		var player = Player.GetComponent<Collider2D> ();
		// A negative N runs no frames but still reports the state.
		if (word.Length == 2 && word[0] == "wait" && int.TryParse (word[1], out var n))
			for (var i = 0; i < n; i++)
				frame ();
		else if (word.Length == 3 && word[0] == "tap" && float.TryParse (word[1], out var x) && float.TryParse (word[2], out var y)) {
			// A tap takes two frames: Began in the first and Ended in the second.
			frame (new Touch { position = new Vector2 (x, y), phase = TouchPhase.Began });
			frame (new Touch { position = new Vector2 (x, y), phase = TouchPhase.Ended });
		} else if (line == "jump") {
			Input.buttonDown = "Jump";
			frame ();
		} else if (line == "ground")
			contact (Ground, player);
		else if (line is "pass" or "hit" or "edge" && oldest == null)
			return "no block in the scene";
		else if (line == "pass")
			contact (oldest.gameObject, player);
		else if (line == "hit")
			contact (oldest.up, player);
		else if (line == "edge")
			contact (Edge, oldest.GetComponent<Collider2D> ());
		else
			return "commands: wait N, tap X Y, jump, pass, hit, ground, edge";
		// An unknown command or a missing block returns early without running a frame.
		return state ();
	}

	// A contact is reported in a frame's physics step, before its Updates.
	void contact (GameObject to, Collider2D other) {
		// SendMessage does nothing when the target is inactive, but the frame still runs.
		to.SendMessage ("OnTriggerEnter2D", other);
		frame ();
	}

	public string state () {
		var at = Player.transform;
		// A typical result starts "playing | score 0 | labels …". The call to Repaint only calls
		// OnGUI and does not advance a frame.
		return string.Join (" | ", !Game.inGame ? "menu" : Game.over ? "game over" : "playing",
			"score " + Game.score_current, "labels " + Score.text + " " + Record.text,
			$"player {at.position.x:0.##},{at.position.y:0.##} tilt {at.eulerAngles.z:0.#}",
			$"blocks {Object.FindObjectsOfType<block> ().Length} trees {Object.FindObjectsOfType<BigTree> ().Length}",
			"start " + StartButton.texture?.name, "drawn " + string.Join (", ", Scene.Repaint ()));
	}
}
