// The start: does the engine's part for the game's scripts. It builds each level that it uses,
// loads the first and plays: the splash, the main menu, Back, the exit prompt, Yes, and the end of
// the app, printing what the game draws on the way.
using System;
using UnityEngine;

public static class Program
{
	public static int Main ()
	{
		Host.RegisterLevel ("Splash", () => new GameObject ("Splash").AddComponent (typeof (SplashScreen)));
		Host.RegisterLevel ("MainMenuLevel", MainMenuLevel);
		Host.RegisterLevel ("AppEndScene", () => new GameObject ("AppEnd").AddComponent (typeof (Exit)));
		Application.LoadLevel ("Splash");
		Host.Run (2);
		Show ();
		for (int frame = 0; frame < 1000 && Application.loadedLevelName != "MainMenuLevel"; frame++)
			Host.Run ();
		Host.Run (10);
		Show ();
		Host.SetButton ("Back", true);
		Host.Run ();
		Host.SetButton ("Back", false);
		Host.Run ();
		Show ();
		Host.Click ("Yes");
		// Exit ends the process a second after AppEndScene loads.
		Host.Run (1000);
		Console.WriteLine ("The app did not end");
		return 1;
	}

	private static void Show ()
	{
		Console.WriteLine ("== " + Application.loadedLevelName + ": " + Host.Controls.Count + " controls drawn");
		foreach (Drawn control in Host.Controls)
			Console.WriteLine ("   " + control);
	}

	/// <summary>
	/// The main menu level: the camera, the menus and every object that the menu's scripts look up
	/// by name. The settings rows have an object for each value, and an On and Off button for each
	/// toggle.
	/// </summary>
	public static void MainMenuLevel ()
	{
		new GameObject ("MenuInit").AddComponent (typeof (InitMainMenu));
		foreach (string name in new[] { "ViewPoint_Main", "ViewPoint_SinglePlayer", "ViewPoint_Neb", "ViewPoint_Cooling", "G-Bikes", "CreditsNames" })
			new GameObject (name);
		GameObject camera = new GameObject ("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent (typeof (Camera));
		camera.AddComponent (typeof (Animation));
		((MainCamera)camera.AddComponent (typeof (MainCamera))).LookAtObj = GameObject.Find ("ViewPoint_Main").transform;
		new GameObject ("ButtonManager").AddComponent (typeof (PhoneButtons));
		new GameObject ("SingleRaces").AddComponent (typeof (ShowRaces));
		GameObject settings = new GameObject ("SettingsMenu");
		settings.AddComponent (typeof (ShowSettings));
		settings.AddComponent (typeof (InitSettings));
		string[] rows = { "Vis_", "Vib_", "Vol_", "QUA_" };
		for (int row = 0; row < rows.Length; row++)
		{
			int[] values = row < 3 ? new[] { 0, 25, 50, 75, 100 } : new[] { 1, 33, 66, 100 };
			for (int column = 0; column < values.Length; column++)
				new GameObject (rows [row] + values [column]).transform.position = new Vector3 (column, -row, 10);
			new GameObject (rows [row].ToUpper () + "Slider");
		}
		string[] toggles = { "Part", "Env", "Gyr" };
		string[] scripts = { "Particles", "Environment", "Gyroscope" };
		for (int i = 0; i < toggles.Length; i++)
			foreach (string state in new[] { "On", "Off" })
			{
				GameObject button = new GameObject (toggles [i] + state);
				button.AddComponent (typeof (Renderer));
				button.renderer.sharedMaterials = new[] { new Material (state) };
				button.AddComponent (typeof (BoxCollider));
				ButtonScript script = (ButtonScript)button.AddComponent (typeof (ButtonScript));
				script.BScript = scripts [i];
				script.BScriptOnDown = "";
				script.BTNindex = state == "On" ? 26 + i : 0;
			}
		GameObject menu = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("MainMenu"));
		menu.name = "MainMenu";
		menu.transform.parent = camera.transform;
	}
}
