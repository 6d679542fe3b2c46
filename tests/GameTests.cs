// One test a job, each driving the example's scenes through its commands, as a player would.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Game, SceneManager, PlayerPrefs and Time are all static. xUnit runs tests in one collection one
/// after another, so tests never share that state while it is changing.
/// </summary>
[Collection ("game")]
public class GameTests
{
	/// <summary>
	/// xUnit creates a new instance for each test, so each test starts with empty prefs and a
	/// freshly built "gui" scene.
	/// </summary>
	public GameTests ()
	{
		PlayerPrefs.DeleteAll ();
		Game.Start ();
	}

	/// <summary>
	/// Each command runs its own frame or frames, so later commands see what earlier ones did.
	/// </summary>
	static void Do (params string[] commands)
	{
		foreach (string command in commands)
			Game.Command (command);
	}

	/// <summary>
	/// Looks up by class name through Game.Find, so it gives null when the scene has no such
	/// behaviour.
	/// </summary>
	static T Find<T> () where T : MonoBehaviour => (T)Game.Find (typeof (T).Name);

	static bool Interactable (GameObject o) => o.GetComponent<Button> ().interactable;

	/// <summary>
	/// The click sets the level and asks for the load. The five frames of "wait 0.1" let the
	/// Gameplay scene build and its scripts' Start run.
	/// </summary>
	static void Play (int level) => Do ("click CarSelectionMenu.select " + level, "wait 0.1");

	[Fact]
	public void MenuPanelsChangeAndQuitEndsTheGame ()
	{
		var menu = Find<CarSelectionMenu> ();
		Do ("click CarSelectionMenu.play");
		Assert.True (menu.carselection.activeSelf);
		Assert.False (menu.mainpanel.activeSelf);
		Do ("click CarSelectionMenu.back");
		Assert.True (menu.mainpanel.activeSelf);
		Assert.False (menu.carselection.activeSelf);
		Do ("click CarSelectionMenu.play", "click CarSelectionMenu.CarSelect");
		Assert.True (menu.levelselection.activeSelf);
		Do ("click CarSelectionMenu.onback");
		Assert.True (menu.carselection.activeSelf);
		Assert.False (menu.levelselection.activeSelf);
		Do ("click CarSelectionMenu.CarSelect", "click CarSelectionMenu.OnBackFromLevelSelection");
		Assert.True (menu.carselection.activeSelf);
		Assert.False (menu.levelselection.activeSelf);
		Do ("click CarSelectionMenu.back", "click CarSelectionMenu.onquit");
		Assert.True (menu.quitepanel.activeSelf);
		Assert.False (menu.mainpanel.activeSelf);
		Do ("click CarSelectionMenu.noquite");
		Assert.False (menu.quitepanel.activeSelf);
		Assert.True (menu.mainpanel.activeSelf);
		Assert.False (Game.quit);
		// The menu's quit goes through Application.Quit, whose quitting event is what sets
		// Game.quit.
		Do ("click CarSelectionMenu.quit");
		Assert.True (Game.quit);
	}

	[Fact]
	public void CashCarsShowTheirPriceAndLockPlay ()
	{
		var menu = Find<CarSelectionMenu> ();
		Do ("click CarSelectionMenu.play", "click CarSelectionMenu.Char_Next");
		Assert.True (menu.CarModle [1].activeSelf);
		Assert.False (menu.CarModle [0].activeSelf);
		// Car 1 is a cash car, so its price shows, the buy button appears and play is locked. Cars
		// 3 and 4 show 10,500$ and 13,000$.
		Assert.Equal ("3500$", menu.truckunlock_Text.text);
		Assert.True (menu.buy_Cashtruck.activeSelf);
		Assert.False (Interactable (menu.play_btn));
		Do ("click CarSelectionMenu.Char_Next", "click CarSelectionMenu.Char_Next", "click CarSelectionMenu.Char_Next");
		Assert.True (menu.CarModle [4].activeSelf);
		Assert.Equal ("13,000$", menu.truckunlock_Text.text);
		Assert.False (Interactable (menu.nextbt));
		Do ("click CarSelectionMenu.Char_Prev");
		Assert.True (menu.CarModle [3].activeSelf);
		Assert.Equal ("10,500$", menu.truckunlock_Text.text);
		Assert.True (Interactable (menu.nextbt));
		Do ("click CarSelectionMenu.Char_Prev", "click CarSelectionMenu.Char_Prev", "click CarSelectionMenu.Char_Prev");
		Assert.True (menu.CarModle [0].activeSelf);
		Assert.True (Interactable (menu.play_btn));
		Assert.False (menu.buy_Cashtruck.activeSelf);
		Assert.False (Interactable (menu.prevbt));
	}

	[Fact]
	public void BuyingACarTakesItsPriceOrShowsTheError ()
	{
		var menu = Find<CarSelectionMenu> ();
		PlayerPrefs.SetInt ("Score", 3000);
		// 3000 is less than car 1's 3500, so the purchase fails: the error shows and neither Score
		// nor C_1 changes. Two seconds later the error is gone.
		Do ("click CarSelectionMenu.play", "click CarSelectionMenu.Char_Next", "click CarSelectionMenu.Buy_Tr");
		Assert.True (menu.errormsg.activeSelf);
		Assert.Equal (3000, PlayerPrefs.GetInt ("Score"));
		Assert.Equal (0, PlayerPrefs.GetInt ("C_1"));
		Do ("wait 2");
		Assert.False (menu.errormsg.activeSelf);

		PlayerPrefs.SetInt ("Score", 8000);
		Do ("click CarSelectionMenu.Char_Next", "click CarSelectionMenu.Buy_Tr");
		// Buying car 2 costs 8000 - 1000 = 7000, and the coin text follows the new Score. The test
		// below buys car 2 with exactly 7000.
		Assert.Equal (1000, PlayerPrefs.GetInt ("Score"));
		Assert.Equal ("1000", menu.coins.text);
		Assert.Equal (1, PlayerPrefs.GetInt ("C_2"));
		Assert.True (Interactable (menu.play_btn));
		Do ("click CarSelectionMenu.Char_Prev", "click CarSelectionMenu.Char_Next");
		Assert.True (Interactable (menu.play_btn));
		Assert.False (menu.buy_Cashtruck.activeSelf);
	}

	[Fact]
	public void CarModelsStepWithinTheRangeAndTheChosenCarDrives ()
	{
		var menu = Find<CarSelectionMenu> ();
		Do ("click CarSelectionMenu.play");
		// Five presses but ModleNum stops at 4, the last of the five models 0 to 4, and the next
		// arrow hides there.
		for (int i = 0; i < 5; i++)
			Do ("click CarSelectionMenu.NextModleBtnnn");
		Assert.Equal (4, PlayerPrefs.GetInt ("ModleNum"));
		Assert.True (menu.CarModle [4].activeSelf);
		Assert.True (menu.Carspeed [4].activeSelf);
		Assert.False (menu.nextcar.activeSelf);
		Do ("click CarSelectionMenu.PreviousModleBtnnnnn");
		Assert.Equal (3, PlayerPrefs.GetInt ("ModleNum"));
		Assert.True (menu.CarModle [3].activeSelf);
		Assert.False (menu.CarModle [4].activeSelf);
		for (int i = 0; i < 4; i++)
			Do ("click CarSelectionMenu.PreviousModleBtnnnnn");
		Assert.Equal (0, PlayerPrefs.GetInt ("ModleNum"));
		Assert.False (menu.backcar.activeSelf);

		PlayerPrefs.SetInt ("Score", 7000);
		Do ("click CarSelectionMenu.Char_Next", "click CarSelectionMenu.Char_Next", "click CarSelectionMenu.Buy_Tr", "click CarSelectionMenu.CarSelect");
		Assert.Equal (2, PlayerPrefs.GetInt ("ModleNum"));
		Play (0);
		var car = Find<endpoint> ().carmodel [2];
		Assert.True (car.activeSelf);
		Assert.False (Find<endpoint> ().carmodel [0].activeSelf);
		// The chosen car 2, not car 0, is the one placed at level 0's start position.
		Assert.Equal ("(365, 1, 217)", car.transform.position.ToString ());
	}

	[Fact]
	public void SelectingALevelLoadsItWithTheCarAtItsStart ()
	{
		Do ("click CarSelectionMenu.select 5");
		Assert.True (Find<CarSelectionMenu> ().lodingpanel.activeSelf);
		Assert.Equal (5, PlayerPrefs.GetInt ("level_number"));
		Do ("wait 0.1");
		Assert.Equal ("Gameplay", SceneManager.activeScene);
		var end = Find<endpoint> ();
		Assert.True (end.levels [5].activeSelf);
		Assert.False (end.levels [0].activeSelf);
		Assert.Equal ("(437, 4, 370)", end.carmodel [0].transform.position.ToString ());
		Assert.Equal (272, end.carmodel [0].transform.rotation.eulerAngles.y, 3);
		// CubeNum 21 is FirstCube[5] in Scenes. The count "0/5" is 26 - 21 = 5, the cubes of level
		// 5.
		Assert.Equal (21, PlayerPrefs.GetInt ("CubeNum"));
		Assert.True (Find<LevelController> ().cube [21].activeInHierarchy);
		Assert.Equal ("0/5", Find<LevelController> ().countText.text);
	}

	[Fact]
	public void CheckpointsCompleteTheLevelAndUnlockTheNext ()
	{
		Play (0);
		var level = Find<LevelController> ();
		var arrow = Find<LookAtTarget> ().transform;
		// Touches the first active "d" object, the current cube. Level 0 owns cubes 0 to 2, which
		// gives the "/3".
		Do ("enter d");
		Assert.Equal ("1/3", level.countText.text);
		Assert.True (level.cube [1].activeInHierarchy);
		// The arrow is a root at the origin, and cube 1 is at (10, 0, 100), so LookAt gives
		// atan2(10, 100) = 5.71 degrees. Cube 2 at (20, 0, 100) gives 11.31.
		Assert.Equal (5.71, arrow.rotation.eulerAngles.y, 2);
		Do ("enter d");
		Assert.Equal (11.31, arrow.rotation.eulerAngles.y, 2);
		Do ("enter d");
		Assert.Equal ("3/3", level.countText.text);
		Assert.Equal (700, PlayerPrefs.GetInt ("Score"));
		Assert.Equal (1, PlayerPrefs.GetInt ("level_number"));
		Assert.False (level.RCCamr.GetComponent<RCC_Camera> ().enabled);
		Assert.False (level.Levelcomplete.activeSelf);
		Do ("wait 3");
		Assert.True (level.Levelcomplete.activeSelf);
		// Level complete slows time to 0.001, so each 0.02 s frame advances the game clock by only
		// 0.00002 s.
		Assert.Equal (0.001f, Time.timeScale);

		Do ("click LevelController.LoadNextLevel", "wait 0.1");
		var menu = Find<CarSelectionMenu> ();
		Assert.True (menu.levelselection.activeSelf);
		Assert.False (menu.mainpanel.activeSelf);
		Assert.True (menu.Levelbtn [1].interactable);
		// The lock object is the button's first child; unlocking hides it.
		Assert.False (menu.Levelbtn [1].transform.GetChild (0).gameObject.activeSelf);
		Assert.Equal (Color.yellow, menu.Levelbtn [1].GetComponent<Image> ().color);
		Assert.False (menu.Levelbtn [2].interactable);

		Play (0);
		// Going home from a replayed level 0 keeps level 1 unlocked, because unlocking is stored
		// in prefs.
		Do ("click timer.home", "wait 0.1");
		Assert.True (Find<CarSelectionMenu> ().Levelbtn [1].interactable);
	}

	[Fact]
	public void FinishingTheLastLevelGoesBackToTheMenu ()
	{
		Play (19);
		// Level 19 owns cubes 125 to 134, so ten checkpoints finish it.
		for (int i = 0; i < 10; i++)
			Do ("enter d");
		// level_number is not raised past 19, the last level.
		Assert.Equal (19, PlayerPrefs.GetInt ("level_number"));
		Do ("click LevelController.LoadNextLevel", "wait 0.1");
		var menu = Find<CarSelectionMenu> ();
		Assert.True (menu.Levelbtn [19].interactable);
		Assert.Equal (Color.yellow, menu.Levelbtn [19].GetComponent<Image> ().color);
	}

	[Fact]
	public void SixCrashesFailTheLevel ()
	{
		Play (0);
		var level = Find<LevelController> ();
		Do ("hit");
		// One crash moves the shown star from Stars0 to Stars1.
		Assert.False (level.Stars [0].activeSelf);
		Assert.True (level.Stars [1].activeSelf);
		Do ("hit", "hit", "hit", "hit");
		Assert.False (level.failpanel.activeSelf);
		// The sixth crash reaches Stars6 and fails the level, which slows time and mutes the
		// sound.
		Do ("hit");
		Assert.True (level.Stars [6].activeSelf);
		Assert.True (level.failpanel.activeSelf);
		Assert.Equal (0.001f, Time.timeScale);
		Assert.Equal (0, AudioListener.volume);
	}

	[Fact]
	public void TheCountdownRunsAfterTheInstructionsUntilTimeUp ()
	{
		Play (0);
		var clock = Find<timer> ();
		Do ("wait 2");
		// The clock starts at 90 s, shown as "1:30", and the bar reads the same seconds. Two
		// seconds pass without it falling while the instructions are up.
		Assert.Equal ("1:30", clock.countdownText.text);
		Assert.Equal (90, clock.ParkingBar.value);
		Do ("click LevelController.instraction", "wait 10");
		Assert.True (Find<LevelController> ().gasse.activeSelf);
		// Once the instructions are dismissed, the clock runs, so ten seconds later the bar is
		// near 80.
		Assert.InRange (clock.ParkingBar.value, 80, 81);
		// Steps in 0.1 s until the time drops to 65, then once more so that the text and the bar
		// catch up.
		while (clock.timeLeft > 65)
			Do ("wait 0.1");
		Do ("wait 0.1");
		Assert.Equal ("1:05", clock.countdownText.text);
		Assert.Equal (65, clock.ParkingBar.value);
		// When the time runs out, the time-up panel shows first and the fail panel only a few
		// seconds later.
		Do ("wait 65");
		Assert.True (clock.timeup.activeSelf);
		Assert.False (clock.failpanel.activeSelf);
		Do ("wait 0.3");
		Assert.True (clock.timeup.GetComponent<timeup> ().img.activeSelf);
		Do ("wait 3");
		Assert.True (clock.failpanel.activeSelf);
		Assert.Equal (0.001f, Time.timeScale);
		Assert.Equal ("0:00", clock.countdownText.text);
	}

	[Fact]
	public void PauseResumeRetryAndHome ()
	{
		Play (0);
		var clock = Find<timer> ();
		Do ("click timer.pause");
		Assert.True (clock.pausepanel.activeSelf);
		// Pausing uses 0.0001, a smaller scale than the 0.001 used for level end and failure.
		Assert.Equal (0.0001f, Time.timeScale);
		Assert.Equal (0, AudioListener.volume);
		Do ("click timer.resume");
		Assert.False (clock.pausepanel.activeSelf);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (1, AudioListener.volume);
		// Retry reloads the same level, so the checkpoint that was passed is forgotten: "0/3"
		// again.
		Do ("enter d", "click timer.retry", "wait 0.1");
		Assert.Equal ("Gameplay", SceneManager.activeScene);
		Assert.Equal ("0/3", Find<LevelController> ().countText.text);
		// No wait is needed: the frame after the click builds the pending "gui" scene at its
		// start.
		Do ("click timer.home");
		Assert.Equal ("gui", SceneManager.activeScene);
		Assert.True (Find<CarSelectionMenu> ().mainpanel.activeSelf);
	}

	[Fact]
	public void CamerasCycleAndSoundToggles ()
	{
		Play (0);
		var cameras = Find<camera> ();
		Do ("click camera.switching");
		Assert.True (cameras.cameratwo.activeSelf);
		Assert.False (cameras.cameraone.activeSelf);
		Do ("click camera.switching");
		Assert.True (cameras.camerathree.activeSelf);
		Assert.False (cameras.cameratwo.activeSelf);
		Do ("click camera.switching");
		Assert.True (cameras.cameraone.activeSelf);
		Assert.False (cameras.camerathree.activeSelf);

		var toggle = Find<sound> ();
		Do ("click sound.switching");
		Assert.True (AudioListener.pause);
		Assert.True (toggle.soundon.activeSelf);
		Do ("click sound.switching");
		Assert.False (AudioListener.pause);
		Assert.True (toggle.soundoff.activeSelf);
	}

	[Fact]
	public void TriggersShowTyreMarksWaterCameraSoundAndTheEmptyImage ()
	{
		Play (0);
		var tyres = Find<tire> ();
		var wet = Find<water> ();
		Do ("enter ubl");
		Assert.True (tyres.ttire.activeSelf);
		Assert.False (tyres.origelttire.activeSelf);
		Assert.True (tyres.watre.activeSelf);
		Do ("exit ubl");
		Assert.False (tyres.ttire.activeSelf);
		Assert.True (tyres.origelttire.activeSelf);
		Do ("stay ubl");
		Assert.True (tyres.ttire.activeSelf);
		Do ("enter watr");
		Assert.True (wet.waterr.activeSelf);
		Do ("exit watr");
		Assert.False (wet.waterr.activeSelf);
		Do ("stay watr");
		Assert.True (wet.waterr.activeSelf);
		Do ("enter cam");
		Assert.True (Find<camsound> ().audioclip.isPlaying);
		Do ("enter a");
		Assert.True (Find<empty> ().emptyimage.activeSelf);
	}

	[Fact]
	public void AnimationsMoveWithTime ()
	{
		var title = Find<textAnimation> ();
		var eyes = Find<eyesbliking> ();
		var turntable = Find<rotating> ().transform;
		Do ("wait 0.5");
		// Assert.StartsWith takes the expected start first. So this checks that the text shown so
		// far is a prefix of "Car Parking", not the other way round.
		Assert.StartsWith (title.TextArea.text, "Car Parking");
		Assert.InRange (title.TextArea.text.Length, 2, 4);
		Assert.False (eyes.img.activeSelf);
		Do ("wait 0.6");
		Assert.True (eyes.img.activeSelf);
		Do ("wait 0.2");
		Assert.False (eyes.img.activeSelf);
		Assert.Equal ("Car Parking", title.TextArea.text);
		// 66 frames have run: one in Game.Start, then 25, 30 and 10, which is 1.32 s. The expected
		// angle is -1.32 radians in degrees, wrapped into 0..360.
		Assert.Equal (360 - 1.32 * 180 / System.Math.PI, turntable.rotation.eulerAngles.y, 0);

		Play (0);
		var wheel = Find<XAxisSpinner> ().transform;
		var coin = Find<rotati> ().transform;
		float x = wheel.rotation.eulerAngles.x, y = coin.rotation.eulerAngles.y;
		Do ("wait 0.5");
		// Over the 25 frames of 0.5 s, the wheel turns 50 degrees about x and the coin turns -0.5
		// radians about y. Both are checked to whole degrees.
		Assert.Equal (50, wheel.rotation.eulerAngles.x - x, 0);
		Assert.Equal (-0.5 * 180 / System.Math.PI, coin.rotation.eulerAngles.y - y, 0);
	}
}
