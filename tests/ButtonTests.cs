/*
 * Drives a ButtonScript through mouse messages, touch messages and gamepad accept. It checks which
 * of its two named scripts the button adds, how the button moves and resizes while pressed, and
 * the click sound. Each test builds the same button through Button, which opens the menu first so
 * the global variables exist. Messages then go straight to the button's game object, and Host runs
 * frames to let the scripts react.
 */
using UnityEngine;
using Xunit;

public class ButtonTests : GameTest
{
	/// <summary>
	/// Builds a button at x = 1 with a box collider, press script MPInit, release script AntiLag
	/// and gamepad index 5, then runs two frames before returning it.
	/// </summary>
	private static ButtonScript Button ()
	{
		OpenMenu ();
		GameObject go = new GameObject ("Btn");
		go.transform.localPosition = new Vector3 (1, 0, 0);
		Add<BoxCollider> (go);
		ButtonScript button = Add<ButtonScript> (go);
		button.BScriptOnDown = "MPInit";
		button.BScript = "AntiLag";
		button.BTNindex = 5;
		Host.Run (2);
		return button;
	}

	private static void Mouse (ButtonScript button, string message)
	{
		// DontRequireReceiver keeps the send from failing when nothing on the object answers the
		// message.
		button.gameObject.SendMessage (message, SendMessageOptions.DontRequireReceiver);
	}

	[Fact]
	public void MouseDownAndUpAddTheirScriptsAndPlayTheClick ()
	{
		ButtonScript button = Button ();
		Mouse (button, "OnMouseDown");
		// Pressed, the button moves from x = 1 to 1.1 and its collider widens to 1.5 on x;
		// releasing puts the position back to 1.
		Assert.Equal (1.1f, button.transform.localPosition.x, 3);
		Assert.Equal (1.5f, button.BC.size.x, 3);
		Component down = button.GetComponent ("MPInit");
		Assert.NotNull (down);
		Assert.Null (button.GetComponent ("AntiLag"));
		Mouse (button, "OnMouseUp");
		Assert.Equal (1f, button.transform.localPosition.x, 3);
		Assert.NotNull (button.GetComponent ("AntiLag"));
		// Exactly one click sound plays, on release, from a ButtonSound object placed under the
		// main camera and gone within ten frames.
		Assert.Equal (new[] { "button-3" }, Host.Sounds);
		Assert.Same (UnityEngine.Camera.main.transform, GameObject.Find ("ButtonSound").transform.parent);
		Host.Run (10);
		Assert.Null (GameObject.Find ("ButtonSound"));
		// A second press gives a fresh script, not a second one.
		Mouse (button, "OnMouseDown");
		Host.Run ();
		// A destroyed component compares false through Unity's bool conversion, so this checks
		// that the first MPInit was removed.
		Assert.False (down);
		Assert.NotNull (button.GetComponent ("MPInit"));
	}

	[Fact]
	public void DisabledButtonClicksButDoesNothing ()
	{
		ButtonScript button = Button ();
		button.enabled = false;
		Mouse (button, "OnMouseDown");
		Mouse (button, "OnMouseUp");
		// One sound still plays though the button is disabled, yet neither script is added and the
		// button does not move.
		Assert.Single (Host.Sounds);
		Assert.Null (button.GetComponent ("MPInit"));
		Assert.Null (button.GetComponent ("AntiLag"));
		Assert.Equal (1f, button.transform.localPosition.x, 3);
	}

	[Fact]
	public void TouchesPressTheNamedButtonAndFireOncePerTouch ()
	{
		ButtonScript button = Button ();
		// TouchedButton carries the touched object's name; only a name equal to this object's name
		// presses it.
		button.gameObject.SendMessage ("TouchedButton", "Other");
		Assert.False (button.Touched);
		button.gameObject.SendMessage ("TouchedButton", "Btn");
		Assert.True (button.Touched);
		Assert.NotNull (button.GetComponent ("MPInit"));
		Host.Run ();
		Assert.Equal (1.1f, button.transform.localPosition.x, 3);
		button.gameObject.SendMessage ("TouchedButton", "Other");
		Assert.False (button.Touched);
		// LastTouched fires the release script; a second LastTouched with the same name adds
		// nothing more, since the first AntiLag survives and no second sound plays.
		button.gameObject.SendMessage ("LastTouched", "Btn");
		Component fired = button.GetComponent ("AntiLag");
		Assert.NotNull (fired);
		Assert.Single (Host.Sounds);
		button.gameObject.SendMessage ("LastTouched", "Btn");
		Host.Run ();
		Assert.True (fired);
		Assert.Single (Host.Sounds);
		// RequireReceiver makes the send fail if nothing handles NotTouched, so this also checks
		// that the button answers it.
		button.gameObject.SendMessage ("NotTouched", SendMessageOptions.RequireReceiver);
		Assert.False (button.Touched);
	}

	[Fact]
	public void GamepadAcceptFiresTheSelectedButtonOnceUntilReleased ()
	{
		ButtonScript button = Button ();
		GV.JoySelection = 5;
		Host.Run ();
		// Selecting index 5 by gamepad pulls the button to z = -0.2.
		Assert.Equal (-0.2f, button.transform.localPosition.z, 3);
		GV.AcceptButton = true;
		Host.Run ();
		Component fired = button.GetComponent ("AntiLag");
		Assert.NotNull (fired);
		// While accept stays held, the same AntiLag lives on; only a release and a new press
		// replace it with a fresh one.
		Host.Run (3);
		Assert.True (fired);
		GV.AcceptButton = false;
		Host.Run ();
		GV.AcceptButton = true;
		Host.Run (2);
		Assert.False (fired);
		Assert.NotNull (button.GetComponent ("AntiLag"));
		// A button with index -10 answers accept whatever is selected, once a press too.
		GV.AcceptButton = false;
		button.BTNindex = -10;
		GV.JoySelection = 1;
		Object.Destroy (button.GetComponent ("AntiLag"));
		Host.Run ();
		GV.AcceptButton = true;
		Host.Run (3);
		// Destroying the one added by the held press and running a frame leaves none, so holding
		// accept adds only one.
		Object.Destroy (button.GetComponent ("AntiLag"));
		Host.Run ();
		Assert.Null (button.GetComponent ("AntiLag"));
	}
}
