/*
 * Covers the splash screen, saving and loading the game through PlayerPrefs on menu entry, leaving
 * the application and the check-in button. Levels are registered with Host under a name and loaded
 * with Application.LoadLevel, then frames are run. One test instead starts the Example program as
 * a separate process and reads its output.
 */
using System;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	private static void OpenSplash ()
	{
		// Registers a Splash level holding only a SplashScreen, then loads it.
		Host.RegisterLevel ("Splash", () => new GameObject ("Splash").AddComponent (typeof (SplashScreen)));
		Application.LoadLevel ("Splash");
		Host.Run ();
	}

	[Fact]
	public void SplashFadesIntoTheMainMenu ()
	{
		OpenSplash ();
		// After 200 frames the splash still shows its Unchained and Black controls; 50 frames more
		// reach the main menu.
		Host.Run (200);
		Assert.Equal ("Splash", Application.loadedLevelName);
		Assert.NotNull (Control ("Unchained"));
		Assert.NotNull (Control ("Black"));
		Host.Run (50);
		Assert.Equal ("MainMenuLevel", Application.loadedLevelName);
	}

	[Fact]
	public void AnyKeySkipsTheSplash ()
	{
		OpenSplash ();
		Host.Run (10);
		// Any key, here Space, skips straight to the menu within one frame.
		Host.PressKey (KeyCode.Space);
		Host.Run ();
		Assert.Equal ("MainMenuLevel", Application.loadedLevelName);
	}

	[Fact]
	public void FirstLaunchLoadsTheSavedGameAndReEntrySavesIt ()
	{
		PlayerPrefs.SetInt ("PlayedTimes", 3);
		PlayerPrefs.SetInt ("Credits", 500);
		PlayerPrefs.SetInt ("Volume", 50);
		PlayerPrefs.SetInt ("Quality", 33);
		PlayerPrefs.SetInt ("Particles", 0);
		PlayerPrefs.SetInt ("Gyro", 1);
		PlayerPrefs.SetInt ("NebType", 2);
		PlayerPrefs.SetString ("PlayerName", "Ann");
		PlayerPrefs.SetString ("CQ_Best", "1:02.30");
		OpenMenu ();
		// With saved values present, the menu logs Loading and copies them into GlobalVariables
		// and the engine settings. Volume 50 gives a listener volume of 0.5, and quality 33 a
		// texture limit of 1.
		Assert.Contains ("Loading", Host.Log);
		Assert.Equal (500, GV.Credits);
		Assert.Equal (50, GV.Volume);
		Assert.Equal (0.5f, AudioListener.volume);
		Assert.Equal (1, QualitySettings.masterTextureLimit);
		Assert.False (GV.Particles);
		Assert.True (GV.Gyro);
		Assert.Equal (2, GV.NebType);
		Assert.Equal ("Ann", GV.PlayerName);
		// A track of 0 (never saved) falls back to the first.
		Assert.Equal (1, GV.SelectedTrack);
		Assert.Equal (3, GV.PlayedTimes);
		Assert.Equal ("1:02.30", Records.CQ_Best);
		Assert.Equal ("", Records.CS_Best);

		// Loading the menu again keeps the same GlobalVariables object, logs Saving and clears
		// SinglePlayer. It writes the values back, with PlayedTimes raised from 3 to 4.
		GlobalVariables kept = GV;
		GV.Credits = 900;
		GV.SinglePlayer = true;
		Records.CS_Top = "150 Kmh";
		Application.LoadLevel ("MainMenuLevel");
		Host.Run (10);
		Assert.Same (kept, GV);
		Assert.Contains ("Saving", Host.Log);
		Assert.False (GV.SinglePlayer);
		Assert.Equal (900, PlayerPrefs.GetInt ("Credits"));
		Assert.Equal (4, PlayerPrefs.GetInt ("PlayedTimes"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Particles"));
		Assert.Equal ("Ann", PlayerPrefs.GetString ("PlayerName"));
		Assert.Equal ("150 Kmh", PlayerPrefs.GetString ("CS_Top"));
		Assert.Equal ("1:02.30", PlayerPrefs.GetString ("CQ_Best"));
	}

	[Fact]
	public void FirstLaunchWithNothingSavedKeepsTheDefaults ()
	{
		OpenMenu ();
		// With nothing saved no load happens, the defaults stay and PlayedTimes is still 0 in
		// PlayerPrefs.
		Assert.DoesNotContain ("Loading", Host.Log);
		Assert.Equal (1, GV.Lang);
		Assert.Equal ("Select Track", GV.Track);
		Assert.Equal (100, GV.Volume);
		Assert.Equal ("N/A", Records.CQ_Best);
		Assert.Equal (0, PlayerPrefs.GetInt ("PlayedTimes"));
	}

	[Fact]
	public void ExitApplicationGoesThroughAppEndScene ()
	{
		OpenMenu ();
		Add<ExitApplication> (new GameObject ("Quit"));
		Host.Run ();
		Assert.Equal ("AppEndScene", Application.loadedLevelName);
	}

	[Fact]
	public void ExampleQuitsThroughExitAndEndsItsProcess ()
	{
		// Runs Example.dll with the dotnet host from DOTNET_HOST_PATH when that is set. Output is
		// read to its end before waiting, so a full pipe cannot stall the child.
		ProcessStartInfo start = new ProcessStartInfo (System.Environment.GetEnvironmentVariable ("DOTNET_HOST_PATH") ?? "dotnet", Path.Combine (AppContext.BaseDirectory, "Example.dll"));
		start.RedirectStandardOutput = true;
		using (Process example = Process.Start (start))
		{
			string output = example.StandardOutput.ReadToEnd ();
			// The process must end within 30 seconds, print the exit prompt, end its output with
			// App Ended and exit with a non-zero code.
			Assert.True (example.WaitForExit (30000));
			Assert.Contains ("Do you want to exit game?", output);
			Assert.EndsWith ("App Ended", output.Trim ());
			Assert.DoesNotContain ("did not end", output);
			Assert.NotEqual (0, example.ExitCode);
		}
	}

	[Fact]
	public void CheckInButtonCallsTheCheckInService ()
	{
		// The check-in counter is static, so the test compares against its value before the click.
		int before = HeyzapLib.checkins;
		new GameObject ("HeyZap").AddComponent (typeof (HeyZapMenu));
		Host.Run ();
		Drawn button = Control ("heyzap_circle");
		// The circle button is drawn at y = 389; a click on its centre counts one check-in, and a
		// further frame adds none.
		Assert.Equal (389, button.rect.y);
		Host.Click (button.center);
		Host.Run ();
		Assert.Equal (before + 1, HeyzapLib.checkins);
		Host.Run ();
		Assert.Equal (before + 1, HeyzapLib.checkins);
	}
}
