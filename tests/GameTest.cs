using System.Linq;
using UnityEngine;
using Xunit;

// Engine state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean engine and drives the game's scripts through its frames and input.
/// </summary>
public abstract class GameTest
{
	protected GameTest ()
	{
		Host.Reset ();
	}

	protected static GlobalVariables GV
	{
		get { return (GlobalVariables)GameObject.Find ("GlobalGameVariables").GetComponent ("GlobalVariables"); }
	}

	protected static RaceStats Records
	{
		get { return (RaceStats)GameObject.Find ("RaceStats").GetComponent ("RaceStats"); }
	}

	// Loads the main menu level, as the splash does, and lets its scripts start.
	protected static void OpenMenu (int frames = 10, System.Action level = null)
	{
		Host.RegisterLevel ("MainMenuLevel", level ?? Program.MainMenuLevel);
		Application.LoadLevel ("MainMenuLevel");
		Host.Run (frames);
	}

	protected static T Add<T> (GameObject go) where T : Component
	{
		return (T)go.AddComponent (typeof (T));
	}

	protected static T Find<T> (string name) where T : Component
	{
		return (T)GameObject.Find (name).GetComponent (typeof (T));
	}

	protected static Drawn Control (string text)
	{
		return Host.Controls.FirstOrDefault (c => c.text == text);
	}

	// One push of the stick: held for a frame, then back to the centre.
	protected static void Push (string axis, float value)
	{
		Host.SetAxis (axis, value);
		Host.Run ();
		Host.SetAxis (axis, 0);
		Host.Run ();
	}
}
