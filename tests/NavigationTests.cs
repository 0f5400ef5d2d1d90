/*
 * Checks gamepad navigation and the camera across the menus: stick steps through GV.BTNArray and
 * grid layouts, the Back and Menu keys, the exit prompt, and layouts that shift with screen
 * aspect. Input is given through Host axes, buttons and keys followed by frames, so each change is
 * seen by the scripts on the next Run. Push and Press release the input afterwards, since held
 * input acts only once.
 */
using UnityEngine;
using Xunit;

public class NavigationTests : GameTest
{
	/// <summary>
	/// This property hides the UnityEngine.Camera type name inside the class, so the engine camera
	/// is written in full below.
	/// </summary>
	private static MainCamera Camera
	{
		get { return Find<MainCamera> ("Main Camera"); }
	}

	/// <summary>
	/// Holds a named button for three frames, then releases it, so the press counts as one.
	/// </summary>
	private static void Press (string button)
	{
		Host.SetButton (button, true);
		Host.Run (3);
		Host.SetButton (button, false);
		Host.Run ();
	}

	private static GameObject Open (string prefab)
	{
		GameObject menu = (GameObject)Object.Instantiate (Resources.Load (prefab));
		menu.name = prefab;
		menu.transform.parent = UnityEngine.Camera.main.transform;
		Host.Run (2);
		return menu;
	}

	[Fact]
	public void StickStepsAndWrapsWithinTheMainMenu ()
	{
		OpenMenu ();
		// The main menu lists indices 1 to 6. Pushing down from 5 gives 6, then wraps to 1, and
		// pushing up from 1 wraps to 6.
		Assert.Equal (new[] { 1, 2, 3, 4, 5, 6 }, GV.BTNArray);
		GV.JoySelection = 5;
		Push ("Vertical", -1);
		Assert.Equal (6, GV.JoySelection);
		Push ("Vertical", -1);
		Assert.Equal (1, GV.JoySelection);
		Push ("Vertical", 1);
		Assert.Equal (6, GV.JoySelection);
		// A held push moves once.
		Host.SetAxis ("Vertical", 1);
		Host.Run (5);
		Host.SetAxis ("Vertical", 0);
		Host.Run ();
		Assert.Equal (5, GV.JoySelection);
	}

	[Fact]
	public void GridsStepByRowsClampedInTheGarageAndWrappedInTheTrackMenu ()
	{
		OpenMenu ();
		Open ("TuningMenu");
		// In the garage grid a vertical push moves by 3 and stops at the top row: 13 up gives 10,
		// and 10 up stays 10. Down from 15 gives 17, and right from 12 gives 13.
		GV.JoySelection = 13;
		Push ("Vertical", 1);
		Assert.Equal (10, GV.JoySelection);
		Push ("Vertical", 1);
		Assert.Equal (10, GV.JoySelection);
		GV.JoySelection = 15;
		Push ("Vertical", -1);
		Assert.Equal (17, GV.JoySelection);
		GV.JoySelection = 12;
		Push ("Horizontal", 1);
		Assert.Equal (13, GV.JoySelection);

		Open ("TrackMenu");
		// The track menu grid wraps instead: 41 down gives 44, 44 down gives 40, and right from 45
		// gives 40.
		GV.JoySelection = 41;
		Push ("Vertical", -1);
		Assert.Equal (44, GV.JoySelection);
		Push ("Vertical", -1);
		Assert.Equal (40, GV.JoySelection);
		GV.JoySelection = 45;
		Push ("Horizontal", 1);
		Assert.Equal (40, GV.JoySelection);
	}

	[Fact]
	public void CameraEasesToItsTarget ()
	{
		OpenMenu ();
		GameObject target = new GameObject ("ViewPoint_Far");
		target.transform.position = new Vector3 (10, 0, 0);
		Camera.LookAtObj = target.transform;
		Host.Run ();
		// One frame covers only part of the way, to x = 0.5, and inPlace is true after 200 frames
		// more.
		Assert.Equal (0.5f, Camera.transform.position.x, 3);
		Assert.False (Camera.inPlace);
		Host.Run (200);
		Assert.True (Camera.inPlace);
	}

	[Fact]
	public void MenuKeySavesAndRebuildsTheMainMenu ()
	{
		OpenMenu ();
		Add<GameType> (new GameObject ("GameTypeButton"));
		Add<TuningMenu> (new GameObject ("TuningButton"));
		Find<PhoneButtons> ("ButtonManager").LastTouchedObject = "Garage";
		Host.Run (2);
		Assert.Null (GameObject.Find ("MainMenu"));
		// The Menu key saves, writing PlayedTimes 1 and N/A for unset records. It closes the open
		// menus, rebuilds MainMenu under the camera at selection 7, and resets the view point, the
		// last touched name and the credits scale.
		Host.PressKey (KeyCode.Menu);
		Host.Run (2);
		Assert.Equal (1, PlayerPrefs.GetInt ("PlayedTimes"));
		Assert.Equal ("N/A", PlayerPrefs.GetString ("CoF_Top"));
		Assert.Null (GameObject.Find ("GameType"));
		Assert.Null (GameObject.Find ("TunningMenu"));
		Assert.Same (UnityEngine.Camera.main.transform, GameObject.Find ("MainMenu").transform.parent);
		Assert.Equal (7, GV.JoySelection);
		Assert.Equal ("ViewPoint_Main", Camera.LookAtObj.name);
		Assert.Equal ("empty", Find<PhoneButtons> ("ButtonManager").LastTouchedObject);
		Assert.Equal (0, GameObject.Find ("CreditsNames").transform.localScale.x);
	}

	[Fact]
	public void BackStepsOneMenuBack ()
	{
		OpenMenu ();
		Open ("TrackSettings");
		// Back walks from TrackSettings to TrackMenu to MultiplayerMenu, one level each press,
		// without raising the exit prompt.
		Press ("Back");
		Assert.Null (GameObject.Find ("TrackSettings"));
		Assert.NotNull (GameObject.Find ("TrackMenu"));
		Press ("Back");
		Assert.Null (GameObject.Find ("TrackMenu"));
		Assert.NotNull (GameObject.Find ("MultiplayerMenu"));
		Assert.False (Camera.ExitMenu);
		// Below the top, Back returns to the main menu.
		Press ("Back");
		Assert.Null (GameObject.Find ("MultiplayerMenu"));
		Assert.Equal (7, GV.JoySelection);

		// From the single-player races, Back turns off the SingleRaces list and returns to
		// GameType.
		Add<SinglePlayer> (new GameObject ("SinglePlayerButton"));
		Host.Run (2);
		Press ("Back");
		Assert.False (Find<ShowRaces> ("SingleRaces").enable);
		Assert.Equal ("ViewPoint_Main", Camera.LookAtObj.name);
		Assert.Same (UnityEngine.Camera.main.transform, GameObject.Find ("GameType").transform.parent);
		Assert.False (Camera.ExitMenu);
	}

	[Fact]
	public void BackAtTheTopTogglesTheExitPrompt ()
	{
		OpenMenu ();
		Press ("Back");
		Assert.NotNull (Control ("Do you want to exit game?"));
		Press ("Back");
		Assert.Null (Control ("Do you want to exit game?"));
		// Setting GV.BackButton for one frame opens the prompt again, and No closes it.
		GV.BackButton = true;
		Host.Run ();
		GV.BackButton = false;
		Host.Run ();
		Host.Click ("No");
		Host.Run (2);
		Assert.Null (Control ("Do you want to exit game?"));
		Press ("Back");
		Host.Click ("Yes");
		Host.Run ();
		Assert.Equal ("AppEndScene", Application.loadedLevelName);
	}

	[Fact]
	public void AcceptOnTheFirstFocusLeavesTheGame ()
	{
		OpenMenu ();
		Press ("Back");
		// With the prompt open, one right push moves the gamepad focus to 1, where accept leaves
		// to AppEndScene.
		Push ("Horizontal", 1);
		Assert.Equal (1, Camera.GamePadFocus);
		GV.AcceptButton = true;
		Host.Run ();
		Assert.Equal ("AppEndScene", Application.loadedLevelName);
	}

	[Fact]
	public void LayoutsShiftWithTheAspect ()
	{
		OpenMenu ();
		GameObject gameType = Open ("GameType");
		GameObject tracks = Open ("TrackMenu");
		GameObject garage = Open ("TuningMenu");
		Assert.Equal (0, GameObject.Find ("MainMenu").transform.localPosition.x, 3);
		Assert.Equal (-2, gameType.transform.localPosition.x, 3);
		Assert.Equal (0, tracks.transform.localPosition.z, 3);
		// At 1024 by 768 each menu moves by its own amount, e.g. MainMenu from x = 0 to -1.5833
		// and TrackMenu from z = 0 to 1.5.
		Host.SetScreen (1024, 768);
		Host.Run ();
		Assert.Equal (-1.5833f, GameObject.Find ("MainMenu").transform.localPosition.x, 3);
		Assert.Equal (-4.1667f, gameType.transform.localPosition.x, 3);
		Assert.Equal (1.5f, tracks.transform.localPosition.z, 3);
		Assert.Equal (-0.9f, garage.transform.localPosition.x, 3);
	}
}
