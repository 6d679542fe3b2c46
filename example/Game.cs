// Does Unity's part for the game: registers the scenes, steps frames of 0.02 s, and turns typed
// commands into what a player's taps, contacts and crashes do in Unity.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
	/// <summary>
	/// Every step of the game runs one frame of this length. "wait 1" runs 1 / 0.02 = 50 frames,
	/// and the clock and Time.deltaTime advance by 0.02 s times Time.timeScale per frame.
	/// </summary>
	public const float FrameTime = 0.02f;
	public static bool quit;

	static Game ()
	{
		// Application.Quit raises quitting, which sets quit. Main then leaves its loop before
		// reading the next line. The tests read this flag to see that the game quit.
		Application.quitting += () => quit = true;
	}

	public static void Main ()
	{
		Start ();
		string line;
		// The loop ends at the end of input, where ReadLine gives null, or after a command that
		// quit the game.
		while (!quit && (line = Console.ReadLine ()) != null)
			Command (line);
	}

	public static void Start ()
	{
		SceneManager.scenes ["gui"] = Scenes.Menu;
		SceneManager.scenes ["Gameplay"] = Scenes.Gameplay;
		// quit is static, so it is cleared here because Start can run many times in one process,
		// for example once per test.
		quit = false;
		SceneManager.LoadScene ("gui");
		// LoadScene only marks "gui" as pending. This first frame builds the menu and runs its
		// scripts' Start and Update, so the menu's behaviours exist when Start returns.
		Engine.Frame (FrameTime);
	}

	// Runs one command, then one frame; "wait" runs the frames of its seconds instead.
	public static void Command (string line)
	{
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault ()) {
		// A blank or all-space line splits into no words. It returns before the frame at the end,
		// so blank lines do not move time.
		case null:
			return;
		case "click":
			Click (words);
			break;
		case "enter":
			Touch (words, "OnTriggerEnter");
			break;
		case "stay":
			Touch (words, "OnTriggerStay");
			break;
		case "exit":
			Touch (words, "OnTriggerExit");
			break;
		case "hit":
			if (Scenes.player == null)
				Console.WriteLine ("no player in this scene");
			else
				Scenes.player.SendMessage ("OnCollisionEnter", new Collision ());
			break;
		case "wait":
			if (words.Length == 2 && float.TryParse (words [1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) {
				// The seconds round to whole frames. "wait 0.1" is 0.1 / 0.02 = 5 frames, and
				// "wait 0.01" is 0.5, which Math.Round takes to 0, so no frame runs.
				for (int i = 0; i < Math.Round (seconds / FrameTime); i++)
					Engine.Frame (FrameTime);
				// This return skips the frame at the end of the method, so a valid wait runs
				// exactly its own frames. A malformed wait prints its message and still runs one
				// frame.
				return;
			}
			Console.WriteLine ("wait takes seconds: " + line);
			break;
		case "show":
			Show ();
			break;
		case "prefs":
			foreach (var pref in PlayerPrefs.values)
				Console.WriteLine (pref.Key + " = " + pref.Value);
			break;
		default:
			Console.WriteLine ("unknown command: " + line);
			break;
		}
		// Each command other than a blank line or a valid wait, unknown ones included, is followed
		// by exactly one frame. That frame is where the command's effects, such as a pending scene
		// load, take hold.
		Engine.Frame (FrameTime);
	}

	/// <summary>
	/// Matches the exact class name, without namespace. It skips destroyed behaviours but not
	/// disabled or inactive ones, and gives null when nothing matches.
	/// </summary>
	public static MonoBehaviour Find (string type) =>
		Engine.behaviours.FirstOrDefault (b => !b.destroyed && b.GetType ().Name == type);

	// A tap on a button calls the public method named in its OnClick list, with its int argument where given.
	static void Click (string[] words)
	{
		// "click CarSelectionMenu.select 5" gives target ["CarSelectionMenu", "select"] and
		// arguments [5]. A word without exactly one dot, a missing behaviour, an unknown public
		// method or a non-integer argument all print "no such button".
		string[] target = words.Length > 1 ? words [1].Split ('.') : new string[0];
		var behaviour = target.Length == 2 ? Find (target [0]) : null;
		if (behaviour?.GetType ().GetMethod (target [1]) == null || !words.Skip (2).All (w => int.TryParse (w, out _)))
			Console.WriteLine ("no such button: " + string.Join (" ", words.Skip (1)));
		else
			Engine.Call (behaviour, target [1], words.Skip (2).Select (w => (object)int.Parse (w)).ToArray ());
	}

	static void Touch (string[] words, string message)
	{
		// The command needs exactly one tag word and a player in the scene. "enter d" finds the
		// first object tagged "d" that is active in the hierarchy, and BroadcastMessage then
		// delivers that object's Collider to the player and to every object below it.
		var other = words.Length == 2 && Scenes.player != null ? GameObject.FindGameObjectWithTag (words [1]) : null;
		if (other == null)
			Console.WriteLine ("nothing for the player to touch: " + string.Join (" ", words));
		else
			Scenes.player.BroadcastMessage (message, other.GetComponent<Collider> ());
	}

	static void Show ()
	{
		Console.WriteLine ($"scene {SceneManager.activeScene}, time scale {Time.timeScale}, volume {AudioListener.volume}, pause {AudioListener.pause}");
		// Only root objects start the walk; the overload below recurses into their children.
		foreach (var o in Engine.objects.Where (o => o.transform.parent is null))
			Show (o.transform, "");
		// Audio sources on inactive objects are listed too, as long as Play was called and Stop
		// was not.
		var playing = Engine.objects.SelectMany (o => o.components.OfType<AudioSource> ()).Where (a => a.isPlaying);
		Console.WriteLine ("playing: " + string.Join (", ", playing.Select (a => a.name)));
	}

	static void Show (Transform t, string indent)
	{
		var o = t.gameObject;
		// An inactive object hides its whole subtree, children included.
		if (!o.activeInHierarchy)
			return;
		string line = indent + o.name;
		if (o.GetComponent<Text> () is Text text)
			line += " \"" + text.text + "\"";
		if (o.GetComponent<Slider> () is Slider slider)
			line += " value " + slider.value;
		if (o.GetComponent<Button> () is Button button)
			line += button.interactable ? " interactable" : " not interactable";
		if (o.GetComponent<Image> () is Image image)
			line += " " + image.color;
		// A zero position or rotation is left out to keep the lines short.
		if (!t.position.Equals (default (Vector3)))
			line += " at " + t.position;
		if (!t.rotation.Equals (default (Quaternion)))
			line += " turned " + t.rotation.eulerAngles;
		Console.WriteLine (line);
		foreach (var child in t.children)
			Show (child, indent + "  ");
	}
}
