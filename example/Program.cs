// The start: plays the host's part. It builds the scenes "title" and "milpool" from plain objects
// carrying the game's scripts, runs a frame for each line typed and prints the active objects.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main() => Run(Console.In);

	/// <summary>
	/// Both scene builders are registered, then the title boots and its first state is printed.
	/// Each input line after that runs through Step and is followed by another printout. Reading
	/// stops at the end of the input, or once Engine.quit is set.
	/// </summary>
	public static void Run(TextReader input)
	{
		Engine.Register("title", Title);
		Engine.Register("milpool", Milpool);
		Engine.Boot("title");
		Show();
		// The condition checks quit before reading, so no line is read after a quit. The increment
		// prints the state after each line's frames.
		for (string line; !Engine.quit && (line = input.ReadLine()) != null; Show())
			Step(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
	}

	static void Title()
	{
		var title = Make("title");
		title.AddComponent<start>();
		title.AddComponent<screen>();
		title.AddComponent<hideCursor>();
		var music = Make("music", tag: "Music");
		music.AddComponent<AudioSource>();
		music.AddComponent<musicPlayer>();
	}

	static void Milpool()
	{
		var camera = Make("camera", y: 10, z: -10);
		var characters = Make("characters");
		// Both players are children of "characters", so deactivating that object hides both
		// through activeInHierarchy.
		var pink = Make("player1", characters, x: -3).AddComponent<player1>();
		pink.speed = 5;
		pink.r = 3;
		pink.gameObject.AddComponent<Rigidbody>();
		var yellow = Make("player2", characters, x: 3).AddComponent<player2>();
		yellow.speed = 5;
		yellow.r = 3;
		yellow.gameObject.AddComponent<Rigidbody>();
		foreach (var (name, x) in new[] { ("donut", 0f), ("flamingo", -4f), ("watermelon", 4f) })
		{
			var toy = Make(name, x: x, z: 3, tag: "Toys");
			toy.AddComponent<AudioSource>();
			toy.AddComponent<toySounds>();
			// Each toy is tagged "Toys" and is given the camera's transform as its target.
			toy.AddComponent<spriteFacingCamera>().target = camera.transform;
		}
		Make("wall", z: -5, tag: "wall");
		Make("pinkGoal", x: -8);
		Make("yellowGoal", x: 8);
		var ui = Make("UI");
		// The Rigidbody lets Frame move the ball by velocity × 0.02 each frame. The score manager
		// is wired to the score displays, the hidden win screens, the characters, the UI and the
		// ball itself.
		var ball = Make("ball", tag: "Collider");
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<collideWithWall>();
		var score = ball.AddComponent<scoreManager>();
		score.yellowScore = Score("yellowScore", ui);
		score.pinkScore = Score("pinkScore", ui);
		score.yellowWins = Wins("yellowWins");
		score.pinkWins = Wins("pinkWins");
		score.characters = characters;
		score.UI = ui;
		score.ball = ball;
		var game = Make("game");
		game.AddComponent<random>();
		game.AddComponent<returnToTitle>();
		game.AddComponent<reset>();
		// Input names KeyCode.Q as "q", so the typed word "q" holds this key.
		game.AddComponent<exitGame>().key = KeyCode.Q;
	}

	/// <summary>
	/// The constructor adds the object to Engine.objects. The position is stored as given, not
	/// offset from the parent.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
	{
		var made = new GameObject(name) { tag = tag };
		made.transform.parent = parent?.transform;
		made.transform.position = new Vector3(x, y, z);
		return made;
	}

	static GameObject Score(string name, GameObject ui)
	{
		var score = Make(name, ui);
		// The Animator prints each trigger as the object's name followed by the trigger.
		score.AddComponent<Animator>();
		score.AddComponent<AudioSource>();
		return score;
	}

	// A win screen starts hidden, with its prompt as a child.
	static GameObject Wins(string name)
	{
		var wins = Make(name);
		wins.AddComponent<AudioSource>();
		wins.AddComponent<playAgain>().playAgainText = Make("playAgainText", wins);
		// Hiding the screen also hides its prompt child, because the child is active only while
		// its parent is.
		wins.SetActive(false);
		return wins;
	}

	// Words are keys held, Axis=value, A+B for a contact, and *N to run the frame N times.
	static void Step(string[] words)
	{
		// "Horizontal=1 *10" gives no keys, the axis Horizontal = 1, and ten frames. A blank line
		// still runs one frame and releases every held key.
		var keys = words.Where(w => !"=+*".Any(w.Contains)).ToList();
		var axes = words.Where(w => w.Contains('=')).Select(w => w.Split('='))
			.ToDictionary(p => p[0], p => float.Parse(p[1], CultureInfo.InvariantCulture));
		var contacts = words.Where(w => w.Contains('+')).Select(w => w.Split('+')).ToList();
		// RemoveEntries leaves no empty words, so w[0] always exists. The last *N wins, and with
		// none the frame runs once.
		int times = words.Where(w => w[0] == '*').Select(w => int.Parse(w.Substring(1))).LastOrDefault(1);
		for (int i = 0; i < times && !Engine.quit; i++)
		{
			// The contacts are sent again before every repeated frame. A pair naming an inactive
			// or missing object is skipped, because Find lists only active objects.
			foreach (var pair in contacts)
				if (GameObject.Find(pair[0]) is GameObject a && GameObject.Find(pair[1]) is GameObject b)
					Engine.Contact(a, b);
			Engine.Frame(keys, axes);
		}
	}

	/// <summary>
	/// The yaw is folded into 0 to 359 and rounded. For example, −30 gives (−30 + 360) % 360 = 330,
	/// and 390 gives 30.
	/// </summary>
	static void Show() => Console.WriteLine(string.Join(" | ", Engine.Active.Select(g =>
		$"{g.name} {g.transform.position} {(g.transform.eulerAngles.y % 360 + 360) % 360:0}")));
}
