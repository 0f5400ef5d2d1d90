using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	private static void OpenSplash ()
	{
		Host.RegisterLevel ("Splash", () => new GameObject ("Splash").AddComponent (typeof (SplashScreen)));
		Application.LoadLevel ("Splash");
		Host.Run ();
	}

	[Fact]
	public void SplashFadesIntoTheMainMenu ()
	{
		OpenSplash ();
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
		Assert.DoesNotContain ("Loading", Host.Log);
		Assert.Equal (1, GV.Lang);
		Assert.Equal ("Select Track", GV.Track);
		Assert.Equal (100, GV.Volume);
		Assert.Equal ("N/A", Records.CQ_Best);
		Assert.Equal (0, PlayerPrefs.GetInt ("PlayedTimes"));
	}
}
