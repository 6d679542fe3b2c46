// The scenes "gui" and "Gameplay", built from the game's own components with the fields that the
// scripts read set, as Unity loads them from the scene files.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	// The first cube slot of each level, as endpoint gives them; slot 135 is spare.
	static readonly int[] FirstCube = { 0, 3, 8, 12, 16, 21, 26, 35, 43, 47, 51, 58, 66, 72, 80, 91, 99, 107, 116, 125 };

	/// <summary>
	/// Gameplay sets this field and Menu does not clear it. After the menu loads, the old player is
	/// destroyed, so Game's player == null check, which uses UnityEngine.Object's operator, is
	/// true.
	/// </summary>
	public static GameObject player;

	public static void Menu ()
	{
		// All fields are set before the frame that builds the scene calls Start, so each script's
		// Start already sees them.
		var canvas = Obj ("menu");
		var menu = canvas.AddComponent<CarSelectionMenu> ();
		menu.clickk = Add<AudioSource> ("clickk", canvas);
		menu.mainpanel = Obj ("mainpanel", canvas);
		// Every panel except mainpanel starts hidden; the menu script shows them.
		menu.carselection = Obj ("carselection", canvas, false);
		menu.levelselection = Obj ("levelselection", canvas, false);
		menu.lodingpanel = Obj ("lodingpanel", canvas, false);
		menu.lodingpanel.AddComponent<lodmain> ();
		menu.quitepanel = Obj ("quitepanel", canvas, false);
		menu.errormsg = Obj ("errormsg", canvas, false);
		// Both rows hold five objects with only index 0 active, so the first car model and its
		// speed show. The models sit under a spinning turntable root.
		menu.CarModle = Row ("CarModle", 5, Add<rotating> ("turntable").gameObject, 0);
		menu.Carspeed = Row ("Carspeed", 5, menu.carselection, 0);
		menu.nextcar = Obj ("nextcar", menu.carselection);
		menu.backcar = Obj ("backcar", menu.carselection, false);
		menu.buy_Cashtruck = Obj ("buy_Cashtruck", menu.carselection);
		menu.unlocktruck_btn = Obj ("unlocktruck_btn", menu.carselection);
		menu.play_btn = Add<Button> ("play_btn", menu.carselection).gameObject;
		menu.nextbt = Add<Button> ("nextbt", menu.carselection).gameObject;
		menu.prevbt = Add<Button> ("prevbt", menu.carselection).gameObject;
		// The first car is selected at the start, so there is no earlier car to step back to.
		menu.prevbt.GetComponent<Button> ().interactable = false;
		menu.truckunlock_Text = Add<Text> ("truckunlock_Text", menu.carselection);
		menu.coins = Add<Text> ("coins", canvas);
		// There are twenty level buttons, each locked and not interactable. Each has an Image,
		// whose color the tests check, and a "lock" object that is its only child, which the tests
		// reach as GetChild(0).
		menu.Levelbtn = new Button[20];
		for (int i = 0; i < 20; i++) {
			menu.Levelbtn [i] = Add<Button> ("Levelbtn" + i, menu.levelselection);
			menu.Levelbtn [i].interactable = false;
			menu.Levelbtn [i].gameObject.AddComponent<Image> ();
			Obj ("lock", menu.Levelbtn [i].gameObject);
		}
		Sound (canvas);
		var title = Add<textAnimation> ("title", menu.mainpanel);
		title.TextArea = title.gameObject.AddComponent<Text> ();
		title.Strings = new[] { "Car Parking" };
		var eyes = Add<eyesbliking> ("eyes", menu.mainpanel);
		eyes.img = Obj ("img", eyes.gameObject, false);
	}

	public static void Gameplay ()
	{
		var hud = Obj ("hud");
		player = Obj ("player");
		var end = player.AddComponent<endpoint> ();
		var level = player.AddComponent<LevelController> ();
		// Active index -1 leaves all five car models hidden, as does the levels row below, so only
		// the scripts decide which car and which level show.
		end.carmodel = Row ("carmodel", 5, player, -1);
		end.car1 = end.carmodel [0];
		end.car2 = end.carmodel [1];
		end.car3 = end.carmodel [2];
		end.car4 = end.carmodel [3];
		end.car5 = end.carmodel [4];
		end.levels = Row ("levels", 20, null, -1);
		level.cube = new GameObject[136];
		for (int i = 0; i < level.cube.Length; i++) {
			// Each cube starts inactive under its own level. Because of the tag "d" and the
			// Collider, "enter d" finds the current cube once it and its level are active.
			level.cube [i] = Obj ("cube" + i, end.levels [Array.FindLastIndex (FirstCube, first => first <= i)], false);
			level.cube [i].tag = "d";
			level.cube [i].AddComponent<Collider> ();
			// Cubes are 10 apart along x at z = 100, so cube i is at (10i, 0, 100). The arrow
			// angles in the tests come from these positions.
			level.cube [i].transform.position = new Vector3 (10 * i, 0, 100);
		}
		level.instsound = Add<AudioSource> ("instsound", player);
		// The instruction sound and the bird sound start out playing; the other sources start
		// stopped.
		level.instsound.Play ();
		level.clickk = Add<AudioSource> ("clickk", player);
		level.bird = Add<AudioSource> ("bird", player);
		level.bird.Play ();
		level.CoinsS = Add<AudioSource> ("CoinsS", player);
		level.audioClip = Add<AudioSource> ("audioClip", player);
		// Seven star states with only Stars0 shown; crashes move the shown index up.
		level.Stars = Row ("Stars", 7, hud, 0);
		level.Levelcomplete = Obj ("Levelcomplete", hud, false);
		level.failpanel = Obj ("failpanel", hud, false);
		level.instaractionpanel = Obj ("instaractionpanel", hud);
		level.textshow = Obj ("textshow", hud);
		level.gasse = Obj ("gasse", hud, false);
		level.BrakeIndicator = Obj ("BrakeIndicator", hud, false);
		level.loding = Obj ("loding", hud, false);
		level.scoreText = Add<Text> ("scoreText", hud);
		level.countText = Add<Text> ("countText", hud);
		level.RCCamr = Obj ("RCCamr");
		level.RCCamr.AddComponent<RCC_Camera> ();
		var tyres = player.AddComponent<tire> ();
		tyres.ttire = Obj ("ttire", player, false);
		tyres.origelttire = Obj ("origelttire", player);
		tyres.watre = Obj ("watre", player, false);
		player.AddComponent<water> ().waterr = Obj ("waterr", player, false);
		player.AddComponent<empty> ().emptyimage = Obj ("emptyimage", hud, false);
		player.AddComponent<camsound> ().audioclip = Add<AudioSource> ("camsound", player);
		Add<XAxisSpinner> ("wheel", player);

		var clock = hud.AddComponent<timer> ();
		clock.time = Obj ("time", hud, false);
		clock.countTextt = Obj ("countTextt", hud);
		clock.lodingg = Obj ("lodingg", hud, false);
		clock.timeup = Obj ("timeup", hud, false);
		clock.timeup.AddComponent<timeup> ().img = Obj ("img", clock.timeup, false);
		// timer and LevelController share this failpanel and the clickk source below, so either
		// script can show the panel the other one hides.
		clock.failpanel = level.failpanel;
		clock.pausepanel = Obj ("pausepanel", hud, false);
		clock.ParkingBar = Add<Slider> ("ParkingBar", hud);
		clock.countdownText = Add<Text> ("countdownText", hud);
		clock.clickk = level.clickk;

		var cameras = Add<camera> ("camera");
		cameras.cameraone = Obj ("cameraone", cameras.gameObject);
		cameras.cameratwo = Obj ("cameratwo", cameras.gameObject, false);
		cameras.camerathree = Obj ("camerathree", cameras.gameObject, false);
		Sound (hud);
		Add<LookAtTarget> ("arrow");
		Add<rotati> ("coin");
		// One active root object per trigger tag, each with a Collider. This lets "enter ubl",
		// "enter watr", "enter cam" and "enter a" reach the player.
		foreach (string tag in new[] { "ubl", "watr", "cam", "a" }) {
			var o = Obj (tag);
			o.tag = tag;
			o.AddComponent<Collider> ();
		}
	}

	/// <summary>
	/// The toggle starts with soundoff shown and soundon hidden. Menu and Gameplay each get one.
	/// </summary>
	static void Sound (GameObject parent)
	{
		var toggle = Add<sound> ("sound", parent);
		toggle.soundon = Obj ("soundon", toggle.gameObject, false);
		toggle.soundoff = Obj ("soundoff", toggle.gameObject);
	}

	/// <summary>
	/// Every new object is registered with the engine and starts with a Transform; a null parent
	/// makes it a root.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, bool active = true)
	{
		var o = new GameObject (name);
		o.transform.parent = parent?.transform;
		o.SetActive (active);
		return o;
	}

	/// <summary>
	/// Creates an active object named name and gives it exactly one component of type T, which is
	/// returned.
	/// </summary>
	static T Add<T> (string name, GameObject parent = null) where T : Component, new() => Obj (name, parent).AddComponent<T> ();

	// count objects named name0, name1, ...; only the one at index active is active.
	static GameObject[] Row (string name, int count, GameObject parent, int active)
	{
		var row = new GameObject[count];
		for (int i = 0; i < count; i++)
			row [i] = Obj (name + i, parent, i == active);
		return row;
	}
}
