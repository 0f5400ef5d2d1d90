/*
 * Runs the in-race scripts against a hand-built race level: the pre-race camera, HUD helpers, lap
 * statistics and results, race position, the pause menu and the tutorial. RaceLevel creates the
 * objects those scripts look up by name or tag. OpenRace registers it under a level name, so a
 * LoadLevel builds it. Each test then sets a field such as ActualLap or Speed and runs frames.
 * Tests that start with OpenMenu inherit the menu's 0.75 time scale, which their frame counts
 * assume.
 */
using UnityEngine;
using Xunit;

public class RaceTests : GameTest
{
	// A race level's objects as the engine loads them, with GlobalGameVariables made from its
	// prefab where the menu did not leave it.
	private static void RaceLevel ()
	{
		if (!GameObject.Find ("GlobalGameVariables"))
			((GameObject)Object.Instantiate (Resources.Load ("GlobalGameVariables"))).name = "GlobalGameVariables";
		GameObject camera = new GameObject ("Main Camera");
		camera.tag = "MainCamera";
		Add<Camera> (camera);
		Add<CurveHolder> (new GameObject ("TrackCurve"));
		Add<FrontDetector> (new GameObject ("FrontDetector"));
		GameObject bike = new GameObject ("Bike1");
		bike.tag = "Player";
		Add<PlayerBike> (bike);
		Add<NetworkView> (bike);
		Add<AntiLag> (new GameObject ("NetworkAntiLag")).enabled = false;
		Add<MPInit> (new GameObject ("MultiplayerInit")).enabled = false;
		Add<Statistics> (new GameObject ("Statistics"));
		Add<GUITexture> (new GameObject ("LeftJoystick"));
		Add<GUITexture> (new GameObject ("RightJoystick"));
		GameObject powerUp = new GameObject ("PowerUp");
		powerUp.tag = "PUp";
	}

	/// <summary>
	/// Builds a rival named by its tag and distance. A computer gets its place as AIPosition; a
	/// player gets Dist and a NetworkView that is not this client's.
	/// </summary>
	private static GameObject Other (string tag, float distance)
	{
		GameObject other = new GameObject (tag + distance);
		other.tag = tag;
		if (tag == "AI")
			Add<AIOponents> (other).AIPosition = distance;
		else
		{
			Add<PlayerNetworkInit> (other).Dist = distance;
			Add<NetworkView> (other).isMine = false;
		}
		return other;
	}

	private static void OpenRace (string level)
	{
		// Registering RaceLevel under the name makes the following LoadLevel build the race
		// objects, and one frame lets them start.
		Host.RegisterLevel (level, RaceLevel);
		Application.LoadLevel (level);
		Host.Run ();
	}

	private static Statistics Stats
	{
		get { return Find<Statistics> ("Statistics"); }
	}

	private static FrontDetector Detector
	{
		get { return Find<FrontDetector> ("FrontDetector"); }
	}

	// The race level with its intro camera, which plays until the player starts.
	private static void RaceWithIntro ()
	{
		RaceLevel ();
		GameObject intro = new GameObject ("MenuCamera");
		Add<Animation> (intro).states.Add (new AnimationState { length = 30 });
		intro.animation.Play ();
		Add<MenuCamera> (intro);
	}

	[Fact]
	public void PreRaceCameraWaitsForTheTrackAndAKey ()
	{
		RaceLevel ();
		// Quality 33 is checked below to have set the texture limit to 1, the same mapping the
		// settings screen uses.
		GV.Quality = 33;
		Host.RegisterLevel ("City", RaceWithIntro);
		Application.LoadLevel ("City");
		Host.Run ();
		CurveHolder track = Find<CurveHolder> ("TrackCurve");
		track.Progress = 40;
		track.GreenP = 2;
		Host.Run ();
		Assert.Equal (1, QualitySettings.masterTextureLimit);
		Assert.NotNull (Control ("Race ready: 40"));
		Assert.NotNull (Control ("PUp_Green"));
		// The overlay shows the track's build progress and the green power-up count of 2, while
		// the red icon stays hidden.
		Assert.NotNull (Control ("2"));
		Assert.Null (Control ("PUp_Red"));
		Assert.False (Find<GUITexture> ("LeftJoystick").enabled);
		// A key does nothing before the track is ready, nor in the level's first second.
		Host.PressKey (KeyCode.Space);
		Host.Run (70);
		Assert.NotNull (GameObject.Find ("MenuCamera"));
		// Space is pressed but never released, so it still counts after this reload. The intro
		// closes only once the track reports 100 and CurvesReady and the level's first second has
		// passed, between frames 30 and 70.
		Application.LoadLevel ("City");
		Host.Run ();
		track = Find<CurveHolder> ("TrackCurve");
		track.Progress = 100;
		track.CurvesReady = true;
		Host.Run (30);
		Assert.NotNull (GameObject.Find ("MenuCamera"));
		Assert.NotNull (Control ("touch screen to start"));
		Host.Run (40);
		// Starting removes the intro camera and enables the right joystick and the MPInit that
		// RaceLevel left off.
		Assert.Null (GameObject.Find ("MenuCamera"));
		Assert.True (Find<GUITexture> ("RightJoystick").enabled);
		Assert.True (Find<MPInit> ("MultiplayerInit").enabled);
	}

	[Fact]
	public void SpeedMeterShowsKmhAndOnlyOnThisPlayersBike ()
	{
		RaceLevel ();
		GV.SinglePlayer = true;
		GameObject meter = new GameObject ("SpeedMeter");
		Add<TextMesh> (meter);
		SpeedMeter script = Add<SpeedMeter> (meter);
		script.FrontDetector = GameObject.Find ("FrontDetector");
		script.Bike = GameObject.Find ("Bike1");
		// A Speed of 0.734 reads 73 Km/h: the meter shows the speed times 100 without its
		// fraction.
		Detector.Speed = 0.734f;
		Host.Run ();
		Assert.Equal ("73 Km/h", ((TextMesh)meter.GetComponent (typeof (TextMesh))).text);

		GV.SinglePlayer = false;
		GameObject other = new GameObject ("OtherMeter");
		Add<TextMesh> (other);
		script = Add<SpeedMeter> (other);
		script.FrontDetector = GameObject.Find ("FrontDetector");
		script.Bike = Other ("Player", 10);
		Host.Run ();
		// In multiplayer, a meter on another player's bike destroys its own object, while the
		// meter on Bike1 stays.
		Assert.False (other);
		Assert.True (meter);
	}

	[Fact]
	public void HudHelpersMoveHideAndRemoveTheirObjects ()
	{
		RaceLevel ();
		GameObject sparks = new GameObject ("Sparks");
		ParticleEmitter emitter = Add<EllipsoidParticleEmitter> (sparks);
		Add<ParticleLimiter> (sparks);
		// At Speed 1.5 the emitter emits with min and max both at 25; at 0.5 it stops emitting.
		Detector.Speed = 1.5f;
		Host.Run ();
		Assert.True (emitter.emit);
		Assert.Equal (25, emitter.maxEmission, 3);
		Assert.Equal (25, emitter.minEmission, 3);
		Detector.Speed = 0.5f;
		Host.Run ();
		Assert.False (emitter.emit);

		GameObject panel = new GameObject ("Panel");
		panel.transform.localScale = new Vector3 (2, 1, 1);
		Add<ShowMenu> (panel);
		// ShowMenu first collapses the panel's x scale below 0.1, then grows it back to its
		// starting 2 and removes itself.
		Host.Run (2);
		Assert.True (panel.transform.localScale.x < 0.1f);
		Host.Run (60);
		Assert.True (panel.transform.localScale.x >= 2);
		Assert.Null (panel.GetComponent ("ShowMenu"));

		GameObject smoke = new GameObject ("Smoke");
		Add<SelfDestruct> (smoke);
		Host.Run (290);
		Assert.True (smoke);
		Host.Run (20);
		Assert.False (smoke);

		GameObject chaser = new GameObject ("Chaser");
		GameObject bike = GameObject.Find ("Bike1");
		bike.transform.position = new Vector3 (3, 4, 0);
		Add<Momentum> (chaser).Bike = bike.transform;
		Host.Run ();
		Assert.True (Vector3.Distance (bike.transform.position, chaser.transform.position) < 0.001f);
	}

	[Fact]
	public void ViewpointDriftsAroundItsTarget ()
	{
		RaceLevel ();
		GameObject view = new GameObject ("Viewpoint");
		view.transform.position = new Vector3 (0, 0, -10);
		Add<MainViewpoint> (view).LookAtObj = GameObject.Find ("Bike1").transform;
		Host.Run ();
		// After one frame, x has moved by 1/60 and y is the sine of half the time; the yaw reads
		// 15 degrees.
		Assert.Equal (1 / 60f, view.transform.position.x, 4);
		Assert.Equal (Mathf.Sin (Time.time * 0.5f), view.transform.position.y, 4);
		Assert.Equal (15f, view.transform.eulerAngles.y, 2);
	}

	[Fact]
	public void DepthlessDevicesSwitchOffTheirEffects ()
	{
		// Without depth textures the effect object is switched off; with them it stays active.
		Host.SetDepthTextures (false);
		GameObject effect = new GameObject ("DepthEffect");
		Add<MobileDisabler> (effect);
		Host.Run ();
		Assert.False (effect.active);
		Host.SetDepthTextures (true);
		GameObject kept = new GameObject ("OtherEffect");
		Add<MobileDisabler> (kept);
		Host.Run ();
		Assert.True (kept.active);
	}

	[Fact]
	public void InfoAndGraphPanelsShiftWithTheAspect ()
	{
		GameObject info = new GameObject ("Info");
		Add<AFix_Info> (info);
		GameObject graph = new GameObject ("Graph");
		Add<AFix_Graph> (graph);
		Host.Run ();
		Assert.Equal (-1.2137f, info.transform.localPosition.x, 3);
		Assert.Equal (-1.7613f, graph.transform.localPosition.x, 3);
		// Going from the default screen to 1024×768 moves both panels right by about 0.2166:
		// -1.2137 to -0.9970 and -1.7613 to -1.5447.
		Host.SetScreen (1024, 768);
		Host.Run ();
		Assert.Equal (-0.9970f, info.transform.localPosition.x, 3);
		Assert.Equal (-1.5447f, graph.transform.localPosition.x, 3);
	}

	[Fact]
	public void StatisticsKeepTheBestLapAndStoreTheResults ()
	{
		OpenMenu ();
		GV.RaceType = "SP_CQ";
		GV.SinglePlayer = true;
		GV.LapCount = 2;
		GV.Credits = 100;
		OpenRace ("City");
		PlayerBike bike = Find<PlayerBike> ("Bike1");
		// Three power-ups, one collision and a Speed of 1.234, which appears as a 123 Kmh top
		// speed.
		bike.PowerUps = 3;
		bike.CollisionCount = 1;
		Detector.Speed = 1.234f;
		// The menu left time at 0.75: 1000 frames are 12.5 s, 700 frames 8.75 s.
		Stats.ActualLap = 1;
		Host.Run (1000);
		Stats.ActualLap = 2;
		Host.Run (700);
		Assert.Equal (12.5f, Stats.BestTimeLap, 1);
		Assert.Equal (1, Stats.PlayerPOS);
		Assert.Null (GameObject.Find ("RaceResult"));
		Stats.ActualLap = 3;
		Host.Run (10);
		// The 8.75 s second lap falls under the 10 s floor, so 12.5 s stays the best.
		Assert.Equal (12.5f, Stats.BestTimeLap, 1);
		GameObject panel = GameObject.Find ("RaceResult");
		Assert.Same (Camera.main.transform, panel.transform.parent);
		Assert.StartsWith (" Best Lap:    0:12.", Find<TextMesh> ("BestLap").text);
		Assert.Equal (" Top Speed:  123 Kmh", Find<TextMesh> ("TopSpeed").text);
		Assert.Equal (" Position:     1/1", Find<TextMesh> ("Position").text);
		Assert.Equal (" Collisions:   1", Find<TextMesh> ("Collisions").text);
		// The panel shows 1780 earned, and GV.Credits grows from 100 to 1880 = 100 + 1780. The
		// race also unlocks track 2 and stores its stats in the CQ records.
		Assert.Equal (" Credits:       1780", Find<TextMesh> ("CreditsTotal").text);
		Assert.Equal (1880, GV.Credits);
		Assert.Equal (2, GV.TrackUnlocked);
		Assert.StartsWith ("0:12.", Records.CQ_Best);
		Assert.Equal ("1/1", Records.CQ_Place);
		Assert.Equal ("Yes", Records.CQ_Clean);
		Assert.Equal ("123 Kmh", Records.CQ_Top);
		// Thirty more frames change neither the credits nor the panel, so results are counted
		// once.
		Host.Run (30);
		Assert.Equal (1880, GV.Credits);
		Assert.Same (panel, GameObject.Find ("RaceResult"));
	}

	[Fact]
	public void BestLapShowsTwoDigitSecondsAndHundredths ()
	{
		OpenMenu ();
		GV.RaceType = "SP_CS";
		GV.LapCount = 1;
		OpenRace ("City");
		// At the menu's 0.75 time scale, 5124 frames are a lap of 64.05 s.
		Stats.ActualLap = 1;
		Host.Run (5124);
		Stats.ActualLap = 2;
		Host.Run (10);
		Assert.Equal (" Best Lap:    1:04.05", Find<TextMesh> ("BestLap").text);
		Assert.Equal ("1:04.05", Records.CS_Best);
	}

	[Fact]
	public void GeneratedRaceEarnsNoCreditsAndAnEarlierTrackUnlocksNothing ()
	{
		OpenMenu ();
		GV.RaceType = "Generate";
		GV.SelectedTrack = 2;
		GV.TrackUnlocked = 4;
		GV.LapCount = 1;
		OpenRace ("GenerateTrack");
		Find<PlayerBike> ("Bike1").CollisionCount = 3;
		Stats.ActualLap = 1;
		// At the 0.75 scale, 60 frames make a 0.75 s lap.
		Host.Run (60);
		Stats.ActualLap = 2;
		Host.Run (10);
		// A generated race pays no credits. Finishing selected track 2 leaves the higher unlock of
		// 4 alone and writes no CQ record.
		Assert.Equal (" Credits:       N/A", Find<TextMesh> ("CreditsTotal").text);
		Assert.Equal (0, GV.Credits);
		Assert.Equal (4, GV.TrackUnlocked);
		Assert.Equal ("N/A", Records.CQ_Best);
		// A lap of 10 s or less is never the best.
		Assert.Equal (5000, Stats.BestTimeLap);
	}

	[Fact]
	public void MultiplayerPositionCountsPlayersAndComputersAhead ()
	{
		RaceLevel ();
		GV.SinglePlayer = false;
		GV.PlayerNumber = 2;
		// With only Bike1 tagged Player, the count is 1 and the position stays 1, although the
		// computer at 80 is ahead of 60; AntiLag stays off.
		Stats.ActualLap = 1;
		Detector.CurrentPosition = 60;
		Other ("AI", 80);
		Host.Run ();
		Assert.Equal (1, Stats.PlayerCount);
		Assert.Equal (1, Stats.PlayerPOS);
		Assert.False (Find<AntiLag> ("NetworkAntiLag").enabled);
		// A second player at 50 raises the count to 2 and turns AntiLag on, and the computer at 80
		// now places Bike1 second. Moving that player to 70 puts two rivals ahead, so Bike1 is
		// third.
		GameObject behind = Other ("Player", 50);
		Host.Run ();
		Assert.Equal (2, Stats.PlayerCount);
		Assert.True (Find<AntiLag> ("NetworkAntiLag").enabled);
		Assert.Equal (2, Stats.PlayerPOS);
		((PlayerNetworkInit)behind.GetComponent ("PlayerNetworkInit")).Dist = 70;
		Host.Run ();
		Assert.Equal (3, Stats.PlayerPOS);
	}

	/// <summary>
	/// Holds a virtual button for three frames, then releases it and runs one more frame.
	/// </summary>
	private static void Press (string button)
	{
		Host.SetButton (button, true);
		Host.Run (3);
		Host.SetButton (button, false);
		Host.Run ();
	}

	private static void AddPauseButton ()
	{
		GameObject pause = new GameObject ("Pause");
		Add<Joystick> (pause);
		Add<Disconnect> (pause);
		Host.Run ();
	}

	[Fact]
	public void BackPausesASinglePlayerRaceAndResumes ()
	{
		OpenMenu ();
		GV.SinglePlayer = true;
		OpenRace ("City");
		AddPauseButton ();
		Press ("Back");
		// Pausing sets the time scale to 0.001, and resuming restores the menu's 0.75.
		Assert.Equal (0.001f, Time.timeScale);
		Assert.NotNull (Control ("Resume"));
		Press ("Back");
		Assert.Equal (0.75f, Time.timeScale);
		Assert.Null (Control ("Resume"));
		// A tap on the pause joystick also pauses; a click on Resume undoes it, and the Menu key
		// pauses again.
		Find<Joystick> ("Pause").tapCount = 1;
		Host.Run ();
		Find<Joystick> ("Pause").tapCount = 0;
		Host.Run ();
		Assert.Equal (0.001f, Time.timeScale);
		Host.Click ("Resume");
		Host.Run ();
		Assert.Equal (0.75f, Time.timeScale);
		Host.PressKey (KeyCode.Menu);
		Host.Run ();
		Host.ReleaseKey (KeyCode.Menu);
		Assert.Equal (0.001f, Time.timeScale);
		// After one Vertical push of 1, Accept resumes rather than exits, and City stays loaded.
		Push ("Vertical", 1);
		GV.AcceptButton = true;
		Host.Run ();
		Assert.Equal (0.75f, Time.timeScale);
		Assert.Equal ("City", Application.loadedLevelName);
	}

	[Fact]
	public void ExitLeavesForTheMenuAndDropsTheGameOnlyAfterAGeneratedRace ()
	{
		OpenMenu ();
		GV.SinglePlayer = true;
		OpenRace ("City");
		AddPauseButton ();
		Press ("Back");
		// Exit returns to the main menu at the 0.75 scale and keeps GlobalGameVariables after a
		// track race.
		Host.Click ("Exit");
		Host.Run ();
		Assert.Equal ("MainMenuLevel", Application.loadedLevelName);
		Assert.Equal (0.75f, Time.timeScale);
		Assert.NotNull (GameObject.Find ("GlobalGameVariables"));

		GV.SinglePlayer = true;
		OpenRace ("GenerateTrack");
		AddPauseButton ();
		Press ("Back");
		// Two pushes of -1 select Exit here, and after a generated race, leaving also removes
		// GlobalGameVariables.
		Push ("Vertical", -1);
		Push ("Vertical", -1);
		GV.AcceptButton = true;
		Host.Run ();
		Assert.Equal ("MainMenuLevel", Application.loadedLevelName);
		Assert.Null (GameObject.Find ("GlobalGameVariables"));
	}

	[Fact]
	public void BackLeavesAMultiplayerRaceAtOnce ()
	{
		OpenMenu ();
		Network.Connect (GV.remoteIP, GV.remotePort);
		OpenRace ("City");
		AddPauseButton ();
		// In a networked race, Back needs no pause menu: one frame loads the main menu and
		// disconnects.
		Host.SetButton ("Back", true);
		Host.Run ();
		Assert.Equal ("MainMenuLevel", Application.loadedLevelName);
		Assert.Equal (NetworkPeerType.Disconnected, Network.peerType);
	}

	[Fact]
	public void TutorialDialogsHoldTimeAndPowerUpsWaitForLapTwo ()
	{
		RaceLevel ();
		GameObject powerUp = GameObject.Find ("PowerUp");
		Add<TutorialScript> (new GameObject ("Tutorial"));
		Host.Run ();
		// The welcome dialog holds the time scale at 0 for as long as it stays open; ok restores
		// 0.75.
		Assert.Equal (0, Time.timeScale);
		Assert.NotNull (Control ("Welcome in G-Bikes tutorial, wait for race to start and try controling your G-Bike with left and right button down on the screen"));
		Host.Run (100);
		Assert.Equal (0, Time.timeScale);
		Host.Click ("ok");
		Host.Run ();
		Assert.Equal (0.75f, Time.timeScale);
		Stats.ActualLap = 1;
		// After 1190 frames of lap 1 (14.875 s at 0.75), the power-up is parked at y 1000 and no
		// dialog is open. Twenty frames later (15.125 s), the path dialog has stopped time.
		Host.Run (1190);
		Assert.Equal (1000, powerUp.transform.position.y);
		Assert.Null (Control ("ok"));
		Host.Run (20);
		Assert.Equal (0, Time.timeScale);
		Assert.NotNull (Control ("Colored circle around your G-Bike shows your ideal path for maximum acceleration, if you stay in green area, you will accelerate faster."));
		// Accept closes a dialog the same way a click on ok does.
		GV.AcceptButton = true;
		Host.Run ();
		GV.AcceptButton = false;
		Assert.Equal (0.75f, Time.timeScale);
		Host.Run (1220);
		Assert.NotNull (Control ("Try to avoid obstacles, collision with obstacles will slow your G-Bike and reduce amount of credits you will get for finishing race"));
		Host.Click ("ok");
		Host.Run ();
		Stats.ActualLap = 2;
		// Reaching lap 2 brings the power-up back to y 0 and opens the power-up dialog.
		Host.Run (2);
		Assert.Equal (0, powerUp.transform.position.y);
		Assert.NotNull (Control ("You can find four types of PowerUps during the race, Green and Red has instant effect on your speed, blue and yellow is changing obstacle behiavior for your G-Bike"));
	}
}
