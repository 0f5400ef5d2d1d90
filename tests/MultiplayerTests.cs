/*
 * Tests the multiplayer menus: track selection, track settings, the ConnectGui lobby, hosting,
 * joining, and finding a server over UDP. Menus are opened by instantiating their prefab under the
 * main camera. Mouse input goes through Host.Click on drawn controls, and gamepad input through
 * GV.JoySelection and GV.AcceptButton. Incoming RPCs are handed in with Host.Deliver and sent ones
 * read back from Host.Rpcs. The UDP tests send real loopback datagrams and poll for up to two
 * seconds for a listener to record a sender.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

public class MultiplayerTests : GameTest
{
	// Opens a menu from its prefab under the camera, as the menus do.
	private static GameObject OpenUnderCamera (string prefab)
	{
		GameObject menu = (GameObject)Object.Instantiate (Resources.Load (prefab));
		// Instantiate appends a clone suffix to the name, and the tests find menus by prefab name,
		// so the name is set back.
		menu.name = prefab;
		menu.transform.parent = Camera.main.transform;
		Host.Run (2);
		return menu;
	}

	private static ConnectGui OpenLobby (string track)
	{
		OpenMenu ();
		// Turning mpWelcome off skips the welcome note so the lobby buttons are drawn at once; a
		// null track leaves GV.Track as it was.
		GV.mpWelcome = false;
		if (track != null)
			GV.Track = track;
		return (ConnectGui)OpenUnderCamera ("MultiplayerMenu").GetComponent ("ConnectGui");
	}

	private static void Click (string text)
	{
		// Fails early if no control with that text is drawn, then clicks it and runs a frame.
		Assert.NotNull (Control (text));
		Host.Click (text);
		Host.Run ();
	}

	private static Drawn[] Toggles ()
	{
		// Toggles come in drawing order and the tests pick them by position: index 0 reverses the
		// track, index 2 sets hard-core.
		return Host.Controls.Where (c => c.kind == "Toggle").ToArray ();
	}

	private static SentRpc[] Sent (string name)
	{
		return Host.Rpcs.Where (r => r.name == name).ToArray ();
	}

	[Fact]
	public void TrackButtonRecordsTheTrackAndOpensItsSettings ()
	{
		OpenMenu ();
		GameObject trackMenu = OpenUnderCamera ("TrackMenu");
		// The track menu selects 46. Choosing a track records its object's name and opens
		// TrackSettings at selection 55 with buttons 50 to 53.
		Assert.Equal (46, GV.JoySelection);
		GameObject track = new GameObject ("City");
		track.transform.parent = trackMenu.transform;
		Add<BoxCollider> (track);
		ButtonScript button = Add<ButtonScript> (track);
		button.BScript = "TrackSelect";
		button.BScriptOnDown = "";
		Host.Run ();
		track.SendMessage ("OnMouseDown", SendMessageOptions.DontRequireReceiver);
		track.SendMessage ("OnMouseUp", SendMessageOptions.DontRequireReceiver);
		Host.Run (2);
		Assert.Equal ("City", GV.Track);
		Assert.Null (GameObject.Find ("TrackMenu"));
		Assert.Same (Camera.main.transform, GameObject.Find ("TrackSettings").transform.parent);
		Assert.Equal (55, GV.JoySelection);
		Assert.Equal (new[] { 50, 51, 52, 53 }, GV.BTNArray);
	}

	[Fact]
	public void TrackSettingsReachGlobalVariablesByMouseAndGamepad ()
	{
		OpenMenu ();
		GV.Track = "City";
		OpenUnderCamera ("TrackSettings");
		Host.Click (Toggles () [0].center);
		Host.Run ();
		Assert.True (GV.Reversed);
		Host.Click (Toggles () [2].center);
		Host.Run ();
		Assert.True (GV.HardCoreMode);
		// A held accept flips the selected toggle once.
		GV.JoySelection = 51;
		GV.AcceptButton = true;
		Host.Run (5);
		Assert.True (GV.Outside);
		GV.AcceptButton = false;
		Host.Run ();
		// The accept must be released first, since a held one flips only once; 50 then turns
		// Reversed back off while Outside stays on.
		GV.JoySelection = 50;
		GV.AcceptButton = true;
		Host.Run (3);
		Assert.False (GV.Reversed);
		Assert.True (GV.Outside);
		GV.AcceptButton = false;
		Host.Run ();
		Click ("Continue");
		Host.Run ();
		Assert.Null (GameObject.Find ("TrackSettings"));
		Assert.Same (Camera.main.transform, GameObject.Find ("MultiplayerMenu").transform.parent);
	}

	[Fact]
	public void ReopenedTrackSettingsKeepHardCore ()
	{
		OpenMenu ();
		GV.HardCoreMode = true;
		OpenUnderCamera ("TrackSettings");
		Host.Run ();
		Assert.True (GV.HardCoreMode);
		// The click flips the toggle from the value drawn.
		Host.Click (Toggles () [2].center);
		Host.Run ();
		Assert.False (GV.HardCoreMode);
	}

	[Fact]
	public void ContinueByGamepadOpensTheLobby ()
	{
		OpenMenu ();
		OpenUnderCamera ("TrackSettings");
		// Index 53 is Continue: two frames of accept close the settings and open the lobby.
		GV.JoySelection = 53;
		GV.AcceptButton = true;
		Host.Run (2);
		Assert.Null (GameObject.Find ("TrackSettings"));
		Assert.NotNull (GameObject.Find ("MultiplayerMenu"));
	}

	[Fact]
	public void WelcomeNoteShowsUntilOk ()
	{
		OpenMenu ();
		OpenUnderCamera ("MultiplayerMenu");
		Assert.NotNull (Control ("To play G-Bikes with your friends, everyone must be conected on the same wifi network"));
		// The lobby's highest gamepad index is 32.
		Assert.Equal (32, GV.BTNmaxindex);
		Click ("ok");
		Host.Run ();
		Assert.Null (Control ("ok"));
		Assert.NotNull (Control ("Host Game"));
	}

	[Fact]
	public void PlayersAndLapsAreSetByToggleAndStickAndKeptWhenTheLobbyReopens ()
	{
		OpenLobby (null);
		// Two players is the starting count; the 3 toggle sets it directly.
		Assert.Equal (2, GV.PlayerNumber);
		Click ("3");
		Assert.Equal (3, GV.PlayerNumber);
		Host.Click (Toggles () [5].center);
		Host.Run ();
		Assert.Equal (4, GV.LapCount);
		// Selection 33 is the players stepper and 34 the laps stepper. Each stick push moves one
		// step, e.g. players 3 to 4 and back to 3, and laps 4 to 3.
		GV.JoySelection = 33;
		Push ("Horizontal", 1);
		Assert.Equal (4, GV.PlayerNumber);
		Push ("Horizontal", -1);
		Assert.Equal (3, GV.PlayerNumber);
		GV.JoySelection = 34;
		Push ("Horizontal", -1);
		Assert.Equal (3, GV.LapCount);
		Assert.Equal (3, GV.PlayerNumber);
		// A new lobby, after the track menu, shows the counts chosen.
		Click ("Select Track");
		Host.Run ();
		OpenUnderCamera ("MultiplayerMenu");
		Assert.Equal (3, GV.PlayerNumber);
		Assert.Equal (3, GV.LapCount);
		// With no players toggle on, the laps stepper leaves the player count alone.
		GV.JoySelection = 33;
		Push ("Horizontal", 1);
		Click ("4");
		Assert.Equal (4, GV.PlayerNumber);
		GV.JoySelection = 34;
		Push ("Horizontal", 1);
		Assert.Equal (4, GV.LapCount);
		Assert.Equal (4, GV.PlayerNumber);
	}

	[Fact]
	public void WithoutATrackTheHostButtonOpensTheTrackMenu ()
	{
		OpenLobby (null);
		// While no track is set there is no Start Server button, and Select Track is offered
		// instead.
		Assert.Null (Control ("Start Server"));
		Click ("Select Track");
		Host.Run ();
		Assert.Null (GameObject.Find ("MultiplayerMenu"));
		Assert.Same (Camera.main.transform, GameObject.Find ("TrackMenu").transform.parent);
	}

	[Fact]
	public void HostWaitsForEveryPlayerThenLoadsTheTrack ()
	{
		ConnectGui lobby = OpenLobby ("City");
		GV.PlayerName = "Ann";
		Click ("3");
		Click ("Start Server");
		// The server's announcement goes to this machine, not to the network.
		((SendUDP)lobby.GetComponent ("SendUDP")).remoteIP = "127.0.0.1";
		Assert.Equal (NetworkPeerType.Server, Network.peerType);
		Assert.True (GV.Server);
		Assert.Equal ("Ann", GV.PlayerOne);
		Host.Run ();
		// One frame after starting, the server sends the track settings to the other peers, with
		// the track name first.
		Assert.Equal ("City", Sent ("SincTrackSettings").Last ().args [0]);
		Assert.Equal (RPCMode.Others, Sent ("SincTrackSettings").Last ().mode);
		// Each ClientReady fills the next player name; with three players chosen, only the second
		// one triggers ServerReady and loads the track.
		Host.Deliver (lobby.networkView, "ClientReady", "Bob");
		Host.Run ();
		Assert.Equal ("Bob", GV.PlayerTwo);
		Assert.Empty (Sent ("ServerReady"));
		Host.Deliver (lobby.networkView, "ClientReady", "Cid");
		Host.Run ();
		Assert.Equal ("Cid", GV.PlayerThree);
		Assert.Single (Sent ("ServerReady"));
		Assert.Equal ("City", Application.loadedLevelName);
	}

	[Fact]
	public void StartedServerAnnouncesItselfUntilDisconnectEndsItAndClearsTheNames ()
	{
		ConnectGui lobby = OpenLobby ("City");
		Click ("Start Server");
		((SendUDP)lobby.GetComponent ("SendUDP")).remoteIP = "127.0.0.1";
		UDPListener listener = Add<UDPListener> (new GameObject ("OtherMachine"));
		Host.Run ();
		// The UDP announcement arrives on another thread, so the test polls up to 100 times at 20
		// ms.
		for (int wait = 0; wait < 100 && listener.RecIP == null; wait++)
			Thread.Sleep (20);
		Assert.Equal ("127.0.0.1", listener.RecIP);
		Assert.NotNull (Control ("- Player"));
		// Disconnect removes the announcer, stops the server and clears the player names; the next
		// frame shows Host Game again.
		Click ("Disconnect");
		Assert.Null (lobby.GetComponent ("SendUDP"));
		Assert.Equal (NetworkPeerType.Disconnected, Network.peerType);
		Assert.False (GV.Server);
		Assert.Equal ("", GV.PlayerOne);
		Host.Run ();
		Assert.NotNull (Control ("Host Game"));
	}

	[Fact]
	public void ClientCopiesTheSettingsOnceReadyAndLoadsOnServerReady ()
	{
		ConnectGui lobby = OpenLobby (null);
		GV.PlayerName = "Bob";
		Network.Connect (GV.remoteIP, GV.remotePort);
		// The settings RPC carries track, laps, players, hard-core and two more flags, then four
		// player names.
		object[] settings = { "Space", 3, 4, true, false, true, "Ann", "", "", "" };
		Host.Deliver (lobby.networkView, "SincTrackSettings", settings);
		// Delivered twice, yet only one ClientReady goes to the server, carrying this player's
		// name.
		Host.Deliver (lobby.networkView, "SincTrackSettings", settings);
		Host.Run ();
		Assert.Equal ("Space", GV.Track);
		Assert.Equal (3, GV.LapCount);
		Assert.Equal (4, GV.PlayerNumber);
		Assert.True (GV.HardCoreMode);
		Assert.Equal ("Ann", GV.PlayerOne);
		SentRpc ready = Assert.Single (Sent ("ClientReady"));
		Assert.Equal (RPCMode.Server, ready.mode);
		Assert.Equal ("Bob", ready.args [0]);
		// A disconnect resets the lobby, so the next server is answered again.
		Network.Disconnect ();
		Assert.Equal ("", GV.PlayerOne);
		Network.Connect (GV.remoteIP, GV.remotePort);
		Host.Deliver (lobby.networkView, "SincTrackSettings", settings);
		// Without a frame run, the settings from the new server are answered at once, giving a
		// second ClientReady.
		Assert.Equal (2, Sent ("ClientReady").Length);
		Host.Deliver (lobby.networkView, "ServerReady");
		Host.Run ();
		Assert.Equal ("Space", Application.loadedLevelName);
	}

	[Fact]
	public void AdvancedConnectsToTheTypedAddress ()
	{
		OpenLobby (null);
		Click ("Advanced");
		Host.Run ();
		Assert.NotNull (Control ("PORT"));
		// Non-numeric port text gives port 0, as parseInt turns such text into 0; the field then
		// shows 0, and typing 26000 over it sets the port used to connect.
		Host.Type ("127.0.0.1", "localhost");
		Host.Run ();
		Host.Type ("25001", "port");
		Host.Run ();
		Assert.Equal ("localhost", GV.remoteIP);
		Assert.Equal (0, GV.remotePort);
		Host.Run ();
		Host.Type ("0", "26000");
		Host.Run ();
		Click ("Connect");
		Assert.Equal (NetworkPeerType.Client, Network.peerType);
		Assert.Equal ("localhost:26000", Host.ConnectedTo);
	}

	[Fact]
	public void GamepadOpensAdvancedAndConnectsOnlyOnTheNextPress ()
	{
		OpenLobby (null);
		// Index 36 is Advanced; the held accept opens it without connecting, and only a fresh
		// press connects, to the default address and port 25001.
		GV.JoySelection = 36;
		GV.AcceptButton = true;
		Host.Run (3);
		Assert.NotNull (Control ("PORT"));
		Assert.Equal (NetworkPeerType.Disconnected, Network.peerType);
		GV.AcceptButton = false;
		Host.Run ();
		GV.AcceptButton = true;
		Host.Run ();
		Assert.Equal ("127.0.0.1:25001", Host.ConnectedTo);
	}

	[Fact]
	public void AutoConnectFindsAServerOnThisMachine ()
	{
		ConnectGui lobby = OpenLobby (null);
		Click ("Auto Connect");
		Host.Run (2);
		Assert.NotNull (Control ("Finding Server"));
		UDPListener listener = (UDPListener)lobby.GetComponent ("UDPListener");
		// A one-byte datagram to the lobby's listen port on loopback is enough for the listener to
		// take its sender as the server.
		using (UdpClient server = new UdpClient ())
			server.Send (new byte[] { 1 }, 1, new IPEndPoint (IPAddress.Loopback, lobby.listenPort));
		for (int wait = 0; wait < 100 && listener.RecIP == null; wait++)
			Thread.Sleep (20);
		Host.Run (2);
		Assert.Equal (IPAddress.Loopback.ToString (), GV.remoteIP);
		Assert.Equal (NetworkPeerType.Client, Network.peerType);
		Assert.Null (lobby.GetComponent ("UDPListener"));
	}

	[Fact]
	public void AutoConnectWithNoServerShowsTheFailureThenAdvanced ()
	{
		ConnectGui lobby = OpenLobby (null);
		Click ("Auto Connect");
		// With no answer, the failure note shows within four frames; after 240 more frames
		// Advanced replaces it and the listener is gone.
		Host.Run (4);
		Assert.NotNull (Control ("Unable to Autoconnect, please enter ip manually"));
		Assert.Null (Control ("PORT"));
		Host.Run (240);
		Assert.Null (Control ("Unable to Autoconnect, please enter ip manually"));
		Assert.NotNull (Control ("PORT"));
		Assert.Null (lobby.GetComponent ("UDPListener"));
		Assert.Equal (NetworkPeerType.Disconnected, Network.peerType);
	}
}
