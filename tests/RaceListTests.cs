/*
 * Drives the single-player menu flow: the game-type screen, the race list opened by the
 * single-player button, and the generated-track button. Each test opens the menu, adds the button
 * script under test, runs frames, then reads the shared GV state and the loaded level.
 */
using UnityEngine;
using Xunit;

public class RaceListTests : GameTest
{
	/// <summary>
	/// Lets the single-player button run for one frame so the race list opens; the tests then steer
	/// the list through GV and Push.
	/// </summary>
	private static ShowRaces OpenRaceList ()
	{
		OpenMenu ();
		Add<SinglePlayer> (new GameObject ("SinglePlayerButton"));
		Host.Run ();
		return Find<ShowRaces> ("SingleRaces");
	}

	[Fact]
	public void GameTypeOpensUnderTheCameraWithItsButtons ()
	{
		OpenMenu ();
		float menuZ = GameObject.Find ("MainMenu").transform.localPosition.z;
		Add<GameType> (new GameObject ("GameTypeButton"));
		Host.Run (3);
		// After three frames the menu has moved 20 units down its z axis, and buttons 7 to 9 form
		// the selectable range.
		Assert.Equal (menuZ - 20, GameObject.Find ("MainMenu").transform.localPosition.z);
		Assert.Same (Camera.main.transform, GameObject.Find ("GameType").transform.parent);
		Assert.Equal (new[] { 7, 8, 9 }, GV.BTNArray);
		Assert.Equal (7, GV.BTNlowindex);
		Assert.Equal (9, GV.BTNmaxindex);
	}

	[Fact]
	public void RaceListMovesAndStartsAnUnlockedRace ()
	{
		ShowRaces list = OpenRaceList ();
		GV.TrackUnlocked = 5;
		Assert.True (list.enable);
		Assert.Equal ("ViewPoint_SinglePlayer", Find<MainCamera> ("Main Camera").LookAtObj.name);
		Push ("Horizontal", 1);
		Push ("Horizontal", 1);
		Push ("Horizontal", 1);
		// Five tracks are unlocked, so three right pushes from track 1 reach 4; one left push then
		// returns to 3.
		Assert.Equal (4, GV.SelectedTrack);
		Push ("Horizontal", -1);
		Assert.Equal (3, GV.SelectedTrack);
		// Accept counts only once the list has been open a second.
		GV.AcceptButton = true;
		Host.Run ();
		Assert.Equal ("MainMenuLevel", Application.loadedLevelName);
		GV.AcceptButton = false;
		Host.Run (120);
		GV.AcceptButton = true;
		Host.Run (2);
		Assert.Equal ("City", Application.loadedLevelName);
		Assert.Equal ("City", GV.Track);
		Assert.Equal ("SP_CF", GV.RaceType);
		Assert.True (GV.SinglePlayer);
		Assert.Equal (4, GV.LapCount);
	}

	[Fact]
	public void RaceListStopsAtItsEndsAndKeepsLockedRacesShut ()
	{
		ShowRaces list = OpenRaceList ();
		Push ("Horizontal", -1);
		Assert.Equal (1, GV.SelectedTrack);
		// Track 18 is the right end, so a further push keeps it there, and Accept on it leaves the
		// menu loaded.
		GV.SelectedTrack = 18;
		Push ("Horizontal", 1);
		Assert.Equal (18, GV.SelectedTrack);
		Host.Run (120);
		GV.AcceptButton = true;
		Host.Run (2);
		Assert.Equal ("MainMenuLevel", Application.loadedLevelName);
		GV.SelectedTrack = 1;
		Host.Run (2);
		Assert.Equal ("SP_CQ", GV.RaceType);
	}

	[Fact]
	public void GenerateTrackStartsAGeneratedSinglePlayerRace ()
	{
		OpenMenu ();
		Network.InitializeServer (32, 25001, false);
		GV.HardCoreMode = true;
		Add<GenerateTrack> (new GameObject ("GenerateButton"));
		Host.Run ();
		Assert.Equal ("GenerateTrack", Application.loadedLevelName);
		Assert.Equal (NetworkPeerType.Disconnected, Network.peerType);
		Assert.True (GV.SinglePlayer);
		Assert.False (GV.HardCoreMode);
		Assert.Equal ("Generate", GV.RaceType);
		Assert.Empty (GV.GreenOBSNumber);
		Assert.True (GV.RandomPUPs);
	}
}
