/*
 * Draws and drives the multiplayer lobby with Unity's immediate-mode GUI. It uses an English
 * layout when GlobalVariables.Lang is 1 and a Korean one when it is 2, and takes both mouse clicks
 * and joystick input, where GlobalVariables.JoySelection holds the id of the highlighted control.
 * A host picks players, laps and a track and starts a Unity Network server; a client either types
 * an address or runs FindServer, which adds a UDPListener and connects to the address it reports.
 * While hosting, Update sends the race settings to clients every frame through SincTrackSettings;
 * each client answers once with ClientReady, and the host counts PlayersReady until it equals
 * PlayerNumber, then sends ServerReady and both sides load the level named by
 * GlobalVariables.Track. Every method after Start reads the GlobalVariables component that Start
 * looks up.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Net.Sockets;
using UnityScript.Lang;

/// <summary>
/// Lobby component. Its private flags keep the menu's radio choices and network progress between
/// OnGUI calls, while the chosen values are written to the GlobalVariables component, which the
/// RPCs and the level load read.
/// </summary>
[System.Serializable]
public class ConnectGui : MonoBehaviour
{
	public int listenPort = 25000;
	public bool useNAT;
	public GUISkin MySkin;
	/// <summary>
	/// Overwritten in Start with the skin loaded from Resources, so any Inspector value is
	/// replaced; only the Lang 2 layout uses it.
	/// </summary>
	public GUISkin MySkin2;
	public Texture Background;
	/// <summary>
	/// Assigned in Start from the GlobalGameVariables object; it holds the settings, player names
	/// and joystick state that every method here reads or writes.
	/// </summary>
	public GlobalVariables GlobalVariables;
	/// <summary>
	/// Radio flags for the player count. After each pass that draws the setup panel, at most one of
	/// Ptwo, Pthree and Pfour is true, and Pone only marks that none of them is ticked.
	/// </summary>
	bool Pone = false;
	bool Ptwo = false;
	bool Pthree = false;
	bool Pfour = false;
	/// <summary>
	/// Same scheme for the lap count, with Lone marking that no lap box is ticked.
	/// </summary>
	bool Lone = false;
	bool Ltwo = false;
	bool Lthree = false;
	bool Lfour = false;
	/// <summary>
	/// When true, the join side shows IP and port fields and a single Connect button instead of the
	/// Advanced and Auto Connect buttons. It is set by the Advanced button or after a failed
	/// auto-connect and is never cleared in this class.
	/// </summary>
	bool Advanced = false;
	/// <summary>
	/// Players the host has counted as ready, itself included; Update starts the race on the frame
	/// this equals GlobalVariables.PlayerNumber.
	/// </summary>
	int PlayersReady;
	/// <summary>
	/// True while FindServer runs; OnGUI then shows an inert Finding Server button in place of Auto
	/// Connect.
	/// </summary>
	bool Autoconnect = false;
	/// <summary>
	/// Local copy of the welcome-panel flag, taken in Start. Clearing it closes the panel, whereas
	/// the panel's toggle edits GlobalVariables.mpWelcome.
	/// </summary>
	bool mpWelcome = false;
	/// <summary>
	/// Shows the auto-connect failure overlay during the three seconds FindServer waits.
	/// </summary>
	bool ConnectFailed = false;
	/// <summary>
	/// GUI scale and offset, recomputed at the top of each OnGUI layout and combined into
	/// GUI.matrix.
	/// </summary>
	Vector3 GUIscale;
	Vector3 GUItransform;
	/// <summary>
	/// Accept-button latch: set when an accept action fires and cleared when AcceptButton reads
	/// false, so a held button acts once.
	/// </summary>
	bool pressedBTN = false;
	/// <summary>
	/// Horizontal-axis latch: set when a stepper moves and cleared when the axis returns inside
	/// -0.5..0.5, so one push moves one step.
	/// </summary>
	bool HorizontalJoy;
	/// <summary>
	/// Set on a client by its first SincTrackSettings call, so ClientReady is sent once per
	/// connection; OnDisconnectedFromServer resets it.
	/// </summary>
	bool ImReady;
	
	/// <summary>
	/// Turns this component off when a ConnectGuiMasterServer exists in the scene. Setting
	/// runInBackground keeps the player updating when the window loses focus, so Update and the
	/// network calls go on.
	/// </summary>
	public void Awake ()
	{
		if(FindObjectOfType(typeof(ConnectGuiMasterServer)))enabled = false;
		Application.runInBackground = true;
	} 
	/// <summary>
	/// Seeds the radio flags from the stored PlayerNumber and LapCount so the menu opens on the
	/// previous choice. A value outside 1..4 leaves every flag of that group false until OnGUI sets
	/// Pone or Lone.
	/// </summary>
	public void Start () {
		// GameObject.Find returns null when no object has this name, and the GetComponent call
		// then throws, so an object named GlobalGameVariables must be in the scene.
		GlobalVariables = (GlobalVariables)GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
		MySkin2 = Resources.Load("MySkinKorean") as GUISkin;

		//Load Multiplayer Menu variables
		if(GlobalVariables.PlayerNumber == 1) Pone = true;
		if(GlobalVariables.PlayerNumber == 2) Ptwo = true;
		if(GlobalVariables.PlayerNumber == 3) Pthree = true;
		if(GlobalVariables.PlayerNumber == 4) Pfour = true;
		if(GlobalVariables.LapCount == 1) Lone = true;
		if(GlobalVariables.LapCount == 2) Ltwo = true;
		if(GlobalVariables.LapCount == 3) Lthree = true;
		if(GlobalVariables.LapCount == 4) Lfour = true;
		mpWelcome = GlobalVariables.mpWelcome;
		
		//BTN Index
		GlobalVariables.BTNArray = new int[10];
		GlobalVariables.BTNArray[0] = 31;
		GlobalVariables.BTNArray[1] = 32;
		GlobalVariables.BTNArray[2] = 33;
		GlobalVariables.BTNArray[3] = 34;
		GlobalVariables.BTNArray[4] = 35;
		GlobalVariables.BTNArray[5] = 36;
		GlobalVariables.BTNArray[6] = 37;
		GlobalVariables.BTNArray[7] = 38;
		GlobalVariables.BTNArray[8] = 39;
		GlobalVariables.BTNArray[9] = 40;
	}
	
	
	/// <summary>
	/// Coroutine behind Auto Connect. It adds a UDPListener, waits two frames, then connects to the
	/// RecIP the listener reports. With no address, it shows the failure overlay for three seconds
	/// and switches to the Advanced panel so the user can type one. StartCoroutine runs this
	/// synchronously up to the first yield, so Autoconnect is already true when the caller returns.
	/// </summary>
	public IEnumerator FindServer() {
		//This needs to be initiated first
		Autoconnect = true;
		// Yielding returns control to OnGUI with Autoconnect set; the listener is added on the
		// next frame.
		yield return null;
		
		//Start a new UDP Listener, this will wait for stuff to come in
		UDPListener UDPL = (UDPListener)gameObject.AddComponent("UDPListener");
		
		// Only these two frames pass before RecIP is checked, so an address must arrive in that
		// window; anything that comes later is not read, because the listener is destroyed below.
		yield return null;
		yield return null;
		
		//If RecIP has been changed, we found a server, lets connect
		if(UDPL.RecIP != null)
		{
			Debug.Log("Connecting");
			GlobalVariables.remoteIP = UDPL.RecIP;
			Destroy(UDPL);
			Autoconnect = false;
			Network.Connect(GlobalVariables.remoteIP,GlobalVariables.remotePort );
		}
		else
		{
			//GUI
			ConnectFailed = true;
			// WaitForSeconds counts scaled game time, so the overlay stays for three seconds of
			// game time.
			yield return new WaitForSeconds(3);
			ConnectFailed = false;
			Advanced=true;
		}
		
		//Destroy stuff
		Destroy(UDPL);
		Autoconnect = false;
	}
	
	/// <summary>
	/// Unity calls OnGUI several times per frame, once per GUI event, so every check here runs per
	/// event and not per frame. Lang picks one of two layouts that differ only in skin and text,
	/// and any other Lang value draws nothing. Inside a layout, the welcome panel, the setup panel
	/// (no connection) and the waiting panel (any other peer state) exclude each other. The failure
	/// overlay draws over the setup or waiting panel.
	/// </summary>
	public void OnGUI ()
	{
		if(GlobalVariables.Lang == 1)
		{
			
			if( GlobalVariables.AcceptButton ==false) pressedBTN=false;
			// Read on every pass for the Your IP labels.
			string myIP =  Network.player.ipAddress;
			
			GUI.skin = MySkin;
			
			// The scale is screen size over the 800x480 layout size. At 400x240 it is about
			// 0.49997 on both axes; at 1600x960 it is 2.0 before the clamp below.
			GUIscale.x = Screen.width/800.05f;
			GUIscale.y = Screen.height/480.05f;
			GUIscale.z = 1;
			
			// Saved so the setup and waiting panels can restore the incoming matrix when they
			// finish.
			Matrix4x4 guiMatrix = GUI.matrix; 
			// The offset uses the scale before clamping. At 400x240 it comes to about (99.99,
			// 59.99); at 1600x960 it is (-800, -480), which the clamp turns into 0.
			GUItransform.x = (800 - Screen.width)*GUIscale.x*0.5f;
			GUItransform.y = (480 - Screen.height)*GUIscale.y*0.5f;
			GUItransform.z = 1;
			
			GUItransform.x = Mathf.Clamp(GUItransform.x, 0, 5000);
			GUItransform.y = Mathf.Clamp(GUItransform.y, 0, 5000);
			
			// Capping the scale at 1 means screens larger than 800x480 draw at 1:1 with no offset,
			// and only smaller screens are shrunk and shifted.
			GUIscale.x = Mathf.Clamp(GUIscale.x, 0, 1);
			GUIscale.y = Mathf.Clamp(GUIscale.y, 0, 1);
			
			// Base matrix for this pass. Each highlighted control below swaps in a copy shifted 10
			// units along x and then switches back to this one, so the nudge marks the joystick
			// selection on that one control only.
			GUI.matrix = Matrix4x4.TRS(GUItransform, Quaternion.identity, GUIscale);
			
			GUILayout.Space(10);
			GUILayout.BeginHorizontal();
			GUILayout.Space(10);
			// Welcome panel: id 31 is the show-next-time toggle and id 32 is ok.
			if (mpWelcome)
			{
				GlobalVariables.BTNlowindex = 31;
				GlobalVariables.BTNmaxindex = 32;
				
				// A negative height extends the box upward: y at center+160 with height -320
				// covers center-160 to center+160.
				GUI.Box(new Rect(Screen.width*0.5f-250 ,Screen.height*0.5f+160, 500, -320),"");
				GUI.Label(new Rect(Screen.width*0.5f-200 ,Screen.height*0.5f-120, 400, 110), "To play G-Bikes with your friends, everyone must be conected on the same wifi network");
				GUI.Label(new Rect(Screen.width*0.5f-200 ,Screen.height*0.5f, 300, 35), "Show next time");
				
				if(GlobalVariables.JoySelection == 31)
					GUI.matrix = Matrix4x4.TRS(GUItransform + new Vector3(10,0,0), Quaternion.identity, GUIscale);

				// The toggle edits the stored preference GlobalVariables.mpWelcome, not the local
				// mpWelcome that keeps the panel open; Start copies the stored value the next time
				// this component starts.
				GlobalVariables.mpWelcome = GUI.Toggle(new Rect(Screen.width*0.5f+160, Screen.height*0.5f-5, 40,30), GlobalVariables.mpWelcome, "");
				// Accept on id 31 flips the same preference, and pressedBTN keeps a held button
				// from flipping it back on later passes.
				if(GlobalVariables.JoySelection == 31 && GlobalVariables.AcceptButton ==true && pressedBTN!=true){
					GlobalVariables.mpWelcome = !GlobalVariables.mpWelcome;
					pressedBTN=true;
				
				}
				GUI.matrix = Matrix4x4.TRS(GUItransform, Quaternion.identity, GUIscale);
				
					if(GlobalVariables.JoySelection == 32)
						GUI.matrix = Matrix4x4.TRS(GUItransform + new Vector3(10,0,0), Quaternion.identity, GUIscale);
				
				if(GlobalVariables.JoySelection == 32 && GlobalVariables.AcceptButton ==true && pressedBTN!=true){
					// Closing the panel clears only the local copy, so the stored preference is
					// unchanged.
					mpWelcome = false;
					pressedBTN=true;
				}
				if(GUI.Button(new Rect(Screen.width*0.5f-160 ,Screen.height*0.5f+45, 320, 75), "ok"))mpWelcome = false;
				GUI.matrix = Matrix4x4.TRS(GUItransform, Quaternion.identity, GUIscale);
			}
			else
			{
			
				// Setup ids start as 33 players, 34 laps, 35 track, and 36 and 37 for the join
				// buttons. The branches below raise the upper bound when a track is chosen and
				// lower it when Advanced is on.
				GlobalVariables.BTNlowindex = 33;
				GlobalVariables.BTNmaxindex = 37;
				
				//Box
				GUI.Box(new Rect(Screen.width*0.5f-390 ,Screen.height*0.5f+200, 385, -380),"");
				GUI.Box(new Rect(Screen.width*0.5f+380 ,Screen.height*0.5f+200, -385, -380),"");
				
				//Host a multiplayer Game
				//MultiplayerMenu Code Area
				//Server Start
				if(Network.peerType == NetworkPeerType.Disconnected ){
					GUILayout.BeginVertical();
					
					
					if(GlobalVariables.JoySelection == 35) 	
						GUI.matrix = Matrix4x4.TRS(GUItransform + new Vector3(10,0,0), Quaternion.identity, GUIscale);
				
					// Opening the track menu spawns the TrackMenu prefab from Resources as a child
					// of the main camera at the camera's pose, then destroys the object named
					// MultiplayerMenu. Camera.main returns null when no camera is tagged
					// MainCamera, and these lines then throw.
					if(GlobalVariables.JoySelection == 35 && GlobalVariables.AcceptButton ==true && pressedBTN!=true){
						Debug.Log("ok");
						pressedBTN=true;
						GameObject trackMenu = Instantiate(Resources.Load("TrackMenu")) as GameObject;
						trackMenu.transform.position = Camera.main.transform.position;                      
						trackMenu.transform.rotation = Camera.main.transform.rotation;
						trackMenu.transform.parent = Camera.main.transform;
						trackMenu.transform.localScale = Vector3.one;
						trackMenu.name = "TrackMenu";
				
						Destroy(GameObject.Find("MultiplayerMenu"));
					}
					
					
					
						
						string status = null;
						// "Select Track" marks that no track is chosen. Once a real name is
						// stored, the button reads Selected and id 36 goes to Start Server,
						// pushing the join buttons up one id to a maximum of 38.
						if (GlobalVariables.Track != "Select Track")
						{
							status = "Selected";
							GlobalVariables.BTNlowindex = 33;
							GlobalVariables.BTNmaxindex = 38;
						}
						else{
							status = "Select Track";
}
					
						if(GUI.Button(new Rect(Screen.width*0.5f-360 ,Screen.height*0.5f-10, 320, 75), status)){
							GameObject trackMenu = Instantiate(Resources.Load("TrackMenu")) as GameObject;
							trackMenu.transform.position = Camera.main.transform.position;                      
							trackMenu.transform.rotation = Camera.main.transform.rotation;
							trackMenu.transform.parent = Camera.main.transform;
							trackMenu.transform.localScale = Vector3.one;
							trackMenu.name = "TrackMenu";
							
							Destroy(GameObject.Find("MultiplayerMenu"));
						}	
						GUI.matrix = Matrix4x4.TRS(GUItransform, Quaternion.identity, GUIscale);
						
					// Act is the shift the Start Server slot adds to the join-side ids. With a
					// track and Advanced off, Act is 1, so Advanced is id 37 and Auto Connect is
					// id 38; without a track they are 36 and 37. With Advanced on, Connect takes
					// 36+Act and becomes the last id.
					int Act=0;
					if (GlobalVariables.Track != "Select Track")
					{	
						Act = Act+1;}
				
					if(Advanced == true)
					{
						// Replaces the upper bound set above, because the Advanced panel has one
						// join button instead of two.
						GlobalVariables.BTNmaxindex = 36+Act;
						
						if(GlobalVariables.JoySelection == 36+Act) 	
						GUI.matrix = Matrix4x4.TRS(GUItransform + new Vector3(10,0,0), Quaternion.identity, GUIscale);
				
						if(GUI.Button(new Rect(Screen.width*0.5f+25 ,Screen.height*0.5f+70, 320, 75), "Connect"))
						{
							// Disconnecting first drops any server or connection left from before,
							// then connects to the typed address and port.
							Network.Disconnect();
							Network.Connect(GlobalVariables.remoteIP,GlobalVariables.remotePort);
						}
						GUI.matrix = Matrix4x4.TRS(GUItransform, Quaternion.identity, GUIscale);

						// Like the other accept checks, this one tests and sets pressedBTN, so
						// holding accept connects once.
						if(GlobalVariables.JoySelection == 36+Act && GlobalVariables.AcceptButton ==true && pressedBTN!=true)
						{
							pressedBTN=true;
							Network.Disconnect();
							Network.Connect(GlobalVariables.remoteIP,GlobalVariables.remotePort);
						}
						
						
					}
					else
					{
						if(GlobalVariables.JoySelection == 36+Act) 	
						GUI.matrix = Matrix4x4.TRS(GUItransform + new Vector3(10,0,0), Quaternion.identity, GUIscale);
				
						if(GUI.Button(new Rect(Screen.width*0.5f+25 ,Screen.height*0.5f-110, 320, 75), "Advanced")) Advanced = true;
						GUI.matrix = Matrix4x4.TRS(GUItransform, Quaternion.identity, GUIscale);
						
						if(GlobalVariables.JoySelection == 36+Act && GlobalVariables.AcceptButton ==true && pressedBTN!=true){ Advanced = true; pressedBTN=true; }
						
						//Find Server button
						if(Autoconnect == false)
						{
							if(GlobalVariables.JoySelection == 37+Act) 	
								GUI.matrix = Matrix4x4.TRS(GUItransform + new Vector3(10,0,0), Quaternion.identity, GUIscale);
							
							if(GUI.Button(new Rect(Screen.width*0.5f+25 ,Screen.height*0.5f+70, 320, 75), "Auto Connect")) StartCoroutine_Auto(FindServer());
							GUI.matrix = Matrix4x4.TRS(GUItransform, Quaternion.identity, GUIscale);
							
							// This accept check does not read pressedBTN. It still starts one
							// search, because FindServer sets Autoconnect before returning and
							// that hides this block until the search ends. A button still held
							// when the search ends starts another one.
							if(GlobalVariables.JoySelection == 37+Act && GlobalVariables.AcceptButton ==true) StartCoroutine_Auto(FindServer());
							
						}
						else
						{
							// Shown during the search; clicking it does nothing.
							if(GUI.Button(new Rect(Screen.width*0.5f+25 ,Screen.height*0.5f+70, 320, 75), "Finding Server")){
							}
						}
					}
	

						// Start Server is offered only once a track is chosen, and it takes id 36.
						if(GlobalVariables.Track != "Select Track"){					
								if(GlobalVariables.JoySelection == 36) 	
							GUI.matrix = Matrix4x4.TRS(GUItransform + new Vector3(10,0,0), Quaternion.identity, GUIscale);
				
						if(GUI.Button(new Rect(Screen.width*0.5f-360 ,Screen.height*0.5f+70, 320, 75), "Start Server")){
							Network.Disconnect();
							GlobalVariables.PlayerOne = string.Empty;
							GlobalVariables.PlayerTwo = string.Empty;
							GlobalVariables.PlayerThree = string.Empty;
							GlobalVariables.PlayerFour = string.Empty;
							

							{Network.InitializeServer(32, 25001, false );}
							
                      		// The host counts itself, so PlayersReady becomes 1 from 0 and the
                      		// first ClientReady fills PlayerTwo.
                      		PlayersReady++;
							GlobalVariables.Server = true;
							Debug.Log("ServerStarted");
							GlobalVariables.PlayerOne = GlobalVariables.PlayerName;
                        }
						GUI.matrix = Matrix4x4.TRS(GUItransform, Quaternion.identity, GUIscale);

						//Keyboard
						if(GlobalVariables.JoySelection == 36 && GlobalVariables.AcceptButton ==true)
						{
							Network.Disconnect();
							GlobalVariables.PlayerOne = string.Empty;
							GlobalVariables.PlayerTwo = string.Empty;
							GlobalVariables.PlayerThree = string.Empty;
							GlobalVariables.PlayerFour = string.Empty;
							
							{Network.InitializeServer(32, 25001, false );}
							
                      		PlayersReady++;
							GlobalVariables.Server = true;
							Debug.Log("ServerStarted");
							GlobalVariables.PlayerOne = GlobalVariables.PlayerName;
						}
					}
					GUILayout.EndVertical();
					
					
					// Text fields take at most 25 characters. The port field converts remotePort
					// to a string and parses it back with UnityBuiltins.parseInt on every pass.
					if(Advanced == true) GlobalVariables.remoteIP = GUI.TextField(new Rect(Screen.width*0.5f+80 ,Screen.height*0.5f-55, 260, 40), GlobalVariables.remoteIP, 25);
					if(Advanced == true) GlobalVariables.remotePort = UnityBuiltins.parseInt(GUI.TextField(new Rect(Screen.width*0.5f+130 ,Screen.height*0.5f-100, 210, 40), GlobalVariables.remotePort.ToString(), 25));

					// The name typed here becomes PlayerOne when hosting and is sent in
					// ClientReady when joining.
					GlobalVariables.PlayerName = GUI.TextField(new Rect(Screen.width*0.5f-155 ,Screen.height*0.5f-220, 300, 45), GlobalVariables.PlayerName, 25);
					
					GUI.Label(new Rect(Screen.width*0.5f-350 ,Screen.height*0.5f-170, 200, 45), "Host Game");
					GUI.Label(new Rect(Screen.width*0.5f+170 ,Screen.height*0.5f-170, 200, 45), "Join Game");
					GUI.Label(new Rect(Screen.width*0.5f-350 ,Screen.height*0.5f-100, 200, 45), "Players");
					GUI.Label(new Rect(Screen.width*0.5f-350 ,Screen.height*0.5f-55, 200, 45), "Laps");
					if(Advanced == true) GUI.Label(new Rect(Screen.width*0.5f+35 ,Screen.height*0.5f-55, 100, 45), "IP");
					if(Advanced == true) GUI.Label(new Rect(Screen.width*0.5f+35 ,Screen.height*0.5f-100, 100, 45), "PORT");
					
					GUI.Label(new Rect(Screen.width*0.5f+35 ,Screen.height*0.5f+5, 400, 45), "Your IP: " + myIP);

					// Clearing the axis latch before the steppers read it means a push held from
					// an earlier frame cannot step again until the stick passes through the dead
					// zone.
					if(Input.GetAxis("Horizontal")<0.5f && Input.GetAxis("Horizontal")> -0.5f) HorizontalJoy = false;

					//Players
					if(GlobalVariables.JoySelection == 33 && Input.GetAxis("Horizontal")> 0.5f && HorizontalJoy == false)
					{
						if(Ptwo)
						{
							Ptwo = false;
							Pthree = true;
							Pfour = false;
							GlobalVariables.PlayerNumber = 2;
							HorizontalJoy = true;
						}
						else if(Pthree)
						{
							Ptwo = false;
							Pthree = false;
							Pfour = true;
							GlobalVariables.PlayerNumber = 3;
							HorizontalJoy = true;
						}
					}	
				
					if(GlobalVariables.JoySelection == 33 && Input.GetAxis("Horizontal")< -0.5f && HorizontalJoy == false)
					{
						if(Pfour)
						{
							Ptwo = false;
							Pthree = true;
							Pfour = false;
							GlobalVariables.PlayerNumber = 2;
							HorizontalJoy = true;
						}
						else if(Pthree)
						{
							Ptwo = true;
							Pthree = false;
							Pfour = false;
							GlobalVariables.PlayerNumber = 3;
							HorizontalJoy = true;
						}
					}	
					
					// Each toggle draws after the stepper, so the new flag is what the user sees.
					// A true flag clears the other two, and since a box is cleared before it is
					// drawn, the box just clicked ends as the only true flag.
					if(GlobalVariables.JoySelection == 33 && Ptwo == true)
						GUI.matrix = Matrix4x4.TRS(GUItransform + new Vector3(10,0,0), Quaternion.identity, GUIscale);
						
					Ptwo  = GUI.Toggle(new Rect(Screen.width*0.5f-160 ,Screen.height*0.5f-95, 40,30), Ptwo, "2");
					if(Ptwo)
					{
						Pone = false;
						Pthree = false;
						Pfour = false;
						// PlayerNumber follows whichever box is ticked; unticking the current box
						// leaves it at its old value.
						GlobalVariables.PlayerNumber = 2;
					}
					GUI.matrix = Matrix4x4.TRS(GUItransform, Quaternion.identity, GUIscale);
					
					if(GlobalVariables.JoySelection == 33 && Pthree == true)
						GUI.matrix = Matrix4x4.TRS(GUItransform + new Vector3(10,0,0), Quaternion.identity, GUIscale);
						
					Pthree  = GUI.Toggle(new Rect(Screen.width*0.5f-120 ,Screen.height*0.5f-95, 40,30), Pthree, "3");
					if(Pthree)
					{
						Ptwo = false;
						Pone = false;
						Pfour = false;
						GlobalVariables.PlayerNumber = 3;
					}
					GUI.matrix = Matrix4x4.TRS(GUItransform, Quaternion.identity, GUIscale);
				
					if(GlobalVariables.JoySelection == 33 && Pfour == true)
						GUI.matrix = Matrix4x4.TRS(GUItransform + new Vector3(10,0,0), Quaternion.identity, GUIscale);
						
					Pfour  = GUI.Toggle(new Rect(Screen.width*0.5f-80 ,Screen.height*0.5f-95, 40,30), Pfour, "4");
					if(Pfour)
					{
						Ptwo = false;
						Pthree = false;
						Pone = false;
						GlobalVariables.PlayerNumber = 4;
					}
					GUI.matrix = Matrix4x4.TRS(GUItransform, Quaternion.identity, GUIscale);

					//Laps
					if(GlobalVariables.JoySelection == 34 && Input.GetAxis("Horizontal")> 0.5f && HorizontalJoy == false)
					{
						if(Ltwo)
						{
							Ltwo = false;
							Lthree = true;
							Lfour = false;
							// As in the players stepper, this value is provisional: the lap
							// toggles below then set LapCount from the new flag.
							GlobalVariables.LapCount = 2;
							HorizontalJoy = true;
						}
						else if(Lthree)
						{
							Ltwo = false;
							Lthree = false;
							Lfour = true;
							GlobalVariables.LapCount = 3;
							HorizontalJoy = true;
						}
					}	
				
					if(GlobalVariables.JoySelection == 34 && Input.GetAxis("Horizontal")< -0.5f && HorizontalJoy == false)
					{
						if(Lfour)
						{
							Ltwo = false;
							Lthree = true;
							Lfour = false;
							GlobalVariables.LapCount = 2;
							HorizontalJoy = true;
						}
						else if(Lthree)
						{
							Ltwo = true;
							Lthree = false;
							Lfour = false;
							GlobalVariables.LapCount = 3;
							HorizontalJoy = true;
						}
					}	
					
					// With every player box unticked, Pone is set. It has no toggle of its own, so
					// PlayerNumber keeps its last value.
					if(Pone==false && Ptwo == false && Pthree == false && Pfour == false )
					{
						Pone = true;
					}
					
					if(GlobalVariables.JoySelection == 34 && Ltwo == true)
						GUI.matrix = Matrix4x4.TRS(GUItransform + new Vector3(10,0,0), Quaternion.identity, GUIscale);
						
					Ltwo  = GUI.Toggle(new Rect(Screen.width*0.5f-160 ,Screen.height*0.5f-50, 40,30), Ltwo, "2");
					if(Ltwo)
					{
						Lone = false;
						Lthree = false;
						Lfour = false;
						GlobalVariables.LapCount = 2;
					}
					GUI.matrix = Matrix4x4.TRS(GUItransform, Quaternion.identity, GUIscale);
					
					if(GlobalVariables.JoySelection == 34 && Lthree == true)
						GUI.matrix = Matrix4x4.TRS(GUItransform + new Vector3(10,0,0), Quaternion.identity, GUIscale);
						
					Lthree  = GUI.Toggle(new Rect(Screen.width*0.5f-120 ,Screen.height*0.5f-50, 40,30), Lthree, "3");
					if(Lthree)
					{
						Ltwo = false;
						Lone = false;
						Lfour = false;
						GlobalVariables.LapCount = 3;
					}
					GUI.matrix = Matrix4x4.TRS(GUItransform, Quaternion.identity, GUIscale);
				
				
					if(GlobalVariables.JoySelection == 34 && Lfour == true)
						GUI.matrix = Matrix4x4.TRS(GUItransform + new Vector3(10,0,0), Quaternion.identity, GUIscale);
						
					Lfour  = GUI.Toggle(new Rect(Screen.width*0.5f-80 ,Screen.height*0.5f-50, 40,30), Lfour, "4");
					if(Lfour)
					{
						Ltwo = false;
						Lthree = false;
						Lone = false;
						GlobalVariables.LapCount = 4;
					}
					GUI.matrix = Matrix4x4.TRS(GUItransform, Quaternion.identity, GUIscale);

					// Lone plays the same all-unticked role for laps, and LapCount keeps its last
					// value.
					if(Lone==false && Ltwo == false && Lthree == false && Lfour == false )
					{
						Lone = true;
					}
				}
				//End Server Start
				else
				{
					//Server End Button
					if(GUI.Button(new Rect(10 ,10, 250, 55), "Disconnect"))
					{
						if(gameObject.GetComponent("SendUDP")) Destroy(gameObject.GetComponent("SendUDP"));
						GlobalVariables.Server = false;
						Debug.Log("Server Ended");
						PlayersReady = 0;
						GlobalVariables.PlayerOne = string.Empty;
						GlobalVariables.PlayerTwo = string.Empty;
						GlobalVariables.PlayerThree = string.Empty;
						GlobalVariables.PlayerFour = string.Empty;

						Network.Disconnect(200);
					}
		
					GUI.Label(new Rect(Screen.width*0.5f-365 ,Screen.height*0.5f-20, 400, 45), "Waiting for Players");
					GUI.Label(new Rect(Screen.width*0.5f+40 ,Screen.height*0.5f-150, 400, 45), "Connected Players");
					
					GUI.Label(new Rect(Screen.width*0.5f+55 ,Screen.height*0.5f-75, 300, 45), "- " + GlobalVariables.PlayerOne);
					// Only the first PlayerNumber slots are listed; on a client these names come
					// from SincTrackSettings.
					if(GlobalVariables.PlayerNumber > 1) GUI.Label(new Rect(Screen.width*0.5f+55 ,Screen.height*0.5f-35, 300, 45), "- " + GlobalVariables.PlayerTwo);
					if(GlobalVariables.PlayerNumber > 2) GUI.Label(new Rect(Screen.width*0.5f+55 ,Screen.height*0.5f+5, 300, 45), "- " + GlobalVariables.PlayerThree);
					if(GlobalVariables.PlayerNumber > 3) GUI.Label(new Rect(Screen.width*0.5f+55 ,Screen.height*0.5f+45, 300, 45), "- " + GlobalVariables.PlayerFour);
					
					GUI.Label(new Rect(Screen.width*0.5f-150 ,Screen.height*0.9f, 400, 45), "Your IP: " + myIP);
				}
				
				// The overlay draws after the panels so it sits on top of them; its box spans
				// center-80 to center+80.
				if (ConnectFailed)
				{
					
					GUI.Box(new Rect(Screen.width*0.5f-250 ,Screen.height*0.5f+80, 500, -160),"");
					GUI.Box(new Rect(Screen.width*0.5f-250 ,Screen.height*0.5f+80, 500, -160),"");
					
					GUI.Label(new Rect(Screen.width*0.5f-200 ,Screen.height*0.5f-60, 400, 120), "Unable to Autoconnect, please enter ip manually");
				}

				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				
				// Restores the matrix saved at the top of the pass.
				GUI.matrix = guiMatrix;
			}
		}
		
		// Korean layout. It uses the same control ids, checks and network calls as the Lang 1
		// layout, with MySkin2 and Korean labels.
		if(GlobalVariables.Lang == 2)
		{
			
			if( GlobalVariables.AcceptButton ==false) pressedBTN=false;
			string myIP =  Network.player.ipAddress;
			
			// Start loads MySkin2 from Resources.
			GUI.skin = MySkin2;
			
			GUIscale.x = Screen.width/800.05f;
			GUIscale.y = Screen.height/480.05f;
			GUIscale.z = 1;
			
			Matrix4x4 guiMatrix = GUI.matrix; 
			GUItransform.x = (800 - Screen.width)*GUIscale.x*0.5f;
			GUItransform.y = (480 - Screen.height)*GUIscale.y*0.5f;
			GUItransform.z = 1;
			
			GUItransform.x = Mathf.Clamp(GUItransform.x, 0, 5000);
			GUItransform.y = Mathf.Clamp(GUItransform.y, 0, 5000);
			
			GUIscale.x = Mathf.Clamp(GUIscale.x, 0, 1);
			GUIscale.y = Mathf.Clamp(GUIscale.y, 0, 1);
			
			GUI.matrix = Matrix4x4.TRS(GUItransform, Quaternion.identity, GUIscale);
			
			GUILayout.Space(10);
			GUILayout.BeginHorizontal();
			GUILayout.Space(10);
			// mpWelcome, Advanced and the radio flags are fields shared with the English layout,
			// so switching Lang keeps the panel state.
			if (mpWelcome)
			{
				GlobalVariables.BTNlowindex = 31;
				GlobalVariables.BTNmaxindex = 32;
				
				GUI.Box(new Rect(Screen.width*0.5f-250 ,Screen.height*0.5f+160, 500, -320),"");
				GUI.Label(new Rect(Screen.width*0.5f-200 ,Screen.height*0.5f-120, 400, 120), " 당신의친구와 g bike 를 하기 위해서는, 모두 같은 wifi 네트웍에 연결되어 있어야만 합니다.");
				GUI.Label(new Rect(Screen.width*0.5f-200 ,Screen.height*0.5f, 300, 35), "다음 시간에 볼까요?");
				
				if(GlobalVariables.JoySelection == 31)
					GUI.matrix = Matrix4x4.TRS(GUItransform + new Vector3(10,0,0), Quaternion.identity, GUIscale);

				GlobalVariables.mpWelcome = GUI.Toggle(new Rect(Screen.width*0.5f+160, Screen.height*0.5f-5, 40,30), GlobalVariables.mpWelcome, "");
				if(GlobalVariables.JoySelection == 31 && GlobalVariables.AcceptButton ==true && pressedBTN!=true){
					GlobalVariables.mpWelcome = !GlobalVariables.mpWelcome;
					pressedBTN=true;
				
				}
				GUI.matrix = Matrix4x4.TRS(GUItransform, Quaternion.identity, GUIscale);
				
					if(GlobalVariables.JoySelection == 32)
						GUI.matrix = Matrix4x4.TRS(GUItransform + new Vector3(10,0,0), Quaternion.identity, GUIscale);
				
				if(GlobalVariables.JoySelection == 32 && GlobalVariables.AcceptButton ==true && pressedBTN!=true){
					mpWelcome = false;
					pressedBTN=true;
				}
				if(GUI.Button(new Rect(Screen.width*0.5f-160 ,Screen.height*0.5f+45, 320, 75), "확인"))mpWelcome = false;
				GUI.matrix = Matrix4x4.TRS(GUItransform, Quaternion.identity, GUIscale);
				
			}
			else
			{
			
				GlobalVariables.BTNlowindex = 33;
				GlobalVariables.BTNmaxindex = 37;
				
				//Box
				GUI.Box(new Rect(Screen.width*0.5f-390 ,Screen.height*0.5f+200, 385, -380),"");
				GUI.Box(new Rect(Screen.width*0.5f+380 ,Screen.height*0.5f+200, -385, -380),"");
				
				//Host a multiplayer Game
				//MultiplayerMenu Code Area
				//Server Start
				if(Network.peerType == NetworkPeerType.Disconnected ){
					GUILayout.BeginVertical();
					
					
					if(GlobalVariables.JoySelection == 35) 	
						GUI.matrix = Matrix4x4.TRS(GUItransform + new Vector3(10,0,0), Quaternion.identity, GUIscale);
				
					if(GlobalVariables.JoySelection == 35 && GlobalVariables.AcceptButton ==true && pressedBTN!=true){
							Debug.Log("ok");
						pressedBTN=true;
						GameObject trackMenu = Instantiate(Resources.Load("TrackMenu")) as GameObject;
						trackMenu.transform.position = Camera.main.transform.position;                      
						trackMenu.transform.rotation = Camera.main.transform.rotation;
						trackMenu.transform.parent = Camera.main.transform;
						trackMenu.transform.localScale = Vector3.one;
						trackMenu.name = "TrackMenu";
				
						Destroy(GameObject.Find("MultiplayerMenu"));
					}
					
					
					
						
						string status = null;
						// The no-track test still compares against the English "Select Track";
						// only the button label depends on the language.
						if (GlobalVariables.Track != "Select Track")
						{
							status = "선택된";
							GlobalVariables.BTNlowindex = 33;
							GlobalVariables.BTNmaxindex = 38;
						}
						else{
							status = "추적 선택";
						}
					
						if(GUI.Button(new Rect(Screen.width*0.5f-360 ,Screen.height*0.5f-10, 320, 75), status)){
							GameObject trackMenu = Instantiate(Resources.Load("TrackMenu")) as GameObject;
							trackMenu.transform.position = Camera.main.transform.position;                      
							trackMenu.transform.rotation = Camera.main.transform.rotation;
							trackMenu.transform.parent = Camera.main.transform;
							trackMenu.transform.localScale = Vector3.one;
							trackMenu.name = "TrackMenu";
							
							Destroy(GameObject.Find("MultiplayerMenu"));
						}	
						GUI.matrix = Matrix4x4.TRS(GUItransform, Quaternion.identity, GUIscale);
						
					int Act=0;
					if (GlobalVariables.Track != "Select Track")
					{	
						Act = Act+1;}
				
					if(Advanced == true)
					{
						GlobalVariables.BTNmaxindex = 36+Act;
						
						if(GlobalVariables.JoySelection == 36+Act) 	
						GUI.matrix = Matrix4x4.TRS(GUItransform + new Vector3(10,0,0), Quaternion.identity, GUIscale);
				
						if(GUI.Button(new Rect(Screen.width*0.5f+25 ,Screen.height*0.5f+70, 320, 75), "연결하십시오"))
						{
							Network.Disconnect();
							Network.Connect(GlobalVariables.remoteIP,GlobalVariables.remotePort);
						}
						GUI.matrix = Matrix4x4.TRS(GUItransform, Quaternion.identity, GUIscale);

						if(GlobalVariables.JoySelection == 36+Act && GlobalVariables.AcceptButton ==true && pressedBTN!=true)
						{
							pressedBTN=true;
							Network.Disconnect();
							Network.Connect(GlobalVariables.remoteIP,GlobalVariables.remotePort);
						}
						
						
					}
					else
					{
						if(GlobalVariables.JoySelection == 36+Act) 	
						GUI.matrix = Matrix4x4.TRS(GUItransform + new Vector3(10,0,0), Quaternion.identity, GUIscale);
				
						if(GUI.Button(new Rect(Screen.width*0.5f+25 ,Screen.height*0.5f-110, 320, 75), "고급")) Advanced = true;
						GUI.matrix = Matrix4x4.TRS(GUItransform, Quaternion.identity, GUIscale);
						
						if(GlobalVariables.JoySelection == 36+Act && GlobalVariables.AcceptButton ==true && pressedBTN!=true){ Advanced = true; pressedBTN=true; }
						
						//Find Server button
						if(Autoconnect == false)
						{
							if(GlobalVariables.JoySelection == 37+Act) 	
								GUI.matrix = Matrix4x4.TRS(GUItransform + new Vector3(10,0,0), Quaternion.identity, GUIscale);
							
							if(GUI.Button(new Rect(Screen.width*0.5f+25 ,Screen.height*0.5f+70, 320, 75), "자동 연결")) StartCoroutine_Auto(FindServer());
							GUI.matrix = Matrix4x4.TRS(GUItransform, Quaternion.identity, GUIscale);
							
							if(GlobalVariables.JoySelection == 37+Act && GlobalVariables.AcceptButton ==true) StartCoroutine_Auto(FindServer());
							
						}
						else
						{
							if(GUI.Button(new Rect(Screen.width*0.5f+25 ,Screen.height*0.5f+70, 320, 75), "서버를 찾는")){
							}
						}
					}
	

						if(GlobalVariables.Track != "Select Track"){					
								if(GlobalVariables.JoySelection == 36) 	
							GUI.matrix = Matrix4x4.TRS(GUItransform + new Vector3(10,0,0), Quaternion.identity, GUIscale);
				
						if(GUI.Button(new Rect(Screen.width*0.5f-360 ,Screen.height*0.5f+70, 320, 75), "서버를 가동하십시오")){
							Network.Disconnect();
							GlobalVariables.PlayerOne = string.Empty;
							GlobalVariables.PlayerTwo = string.Empty;
							GlobalVariables.PlayerThree = string.Empty;
							GlobalVariables.PlayerFour = string.Empty;
							
							{Network.InitializeServer(32, 25001, false );}
							
                      		PlayersReady++;
							GlobalVariables.Server = true;
							Debug.Log("ServerStarted");
							GlobalVariables.PlayerOne = GlobalVariables.PlayerName;
                        }
						GUI.matrix = Matrix4x4.TRS(GUItransform, Quaternion.identity, GUIscale);

						//Keyboard
						if(GlobalVariables.JoySelection == 36 && GlobalVariables.AcceptButton ==true)
						{
							Network.Disconnect();
							GlobalVariables.PlayerOne = string.Empty;
							GlobalVariables.PlayerTwo = string.Empty;
							GlobalVariables.PlayerThree = string.Empty;
							GlobalVariables.PlayerFour = string.Empty;
							
							{Network.InitializeServer(32, 25001, false );}
							
                      		PlayersReady++;
							GlobalVariables.Server = true;
							Debug.Log("ServerStarted");
							GlobalVariables.PlayerOne = GlobalVariables.PlayerName;
						}
					}
					GUILayout.EndVertical();
					
					
					if(Advanced == true) GlobalVariables.remoteIP = GUI.TextField(new Rect(Screen.width*0.5f+80 ,Screen.height*0.5f-55, 260, 40), GlobalVariables.remoteIP, 25);
					if(Advanced == true) GlobalVariables.remotePort = UnityBuiltins.parseInt(GUI.TextField(new Rect(Screen.width*0.5f+130 ,Screen.height*0.5f-100, 210, 40), GlobalVariables.remotePort.ToString(), 25));

					GlobalVariables.PlayerName = GUI.TextField(new Rect(Screen.width*0.5f-155 ,Screen.height*0.5f-220, 300, 45), GlobalVariables.PlayerName, 25);
					
					GUI.Label(new Rect(Screen.width*0.5f-350 ,Screen.height*0.5f-170, 200, 45), "주인 게임");
					GUI.Label(new Rect(Screen.width*0.5f+155 ,Screen.height*0.5f-170, 220, 45), "게임에 참여하다");
					GUI.Label(new Rect(Screen.width*0.5f-350 ,Screen.height*0.5f-100, 200, 45), "선수");
					GUI.Label(new Rect(Screen.width*0.5f-350 ,Screen.height*0.5f-55, 200, 45), "랩");
					if(Advanced == true) GUI.Label(new Rect(Screen.width*0.5f+35 ,Screen.height*0.5f-55, 100, 45), "IP");
					if(Advanced == true) GUI.Label(new Rect(Screen.width*0.5f+35 ,Screen.height*0.5f-100, 100, 45), "항구");
					
					GUI.Label(new Rect(Screen.width*0.5f+35 ,Screen.height*0.5f+5, 400, 45), "당신의 IP: " + myIP);

					if(Input.GetAxis("Horizontal")<0.5f && Input.GetAxis("Horizontal")> -0.5f) HorizontalJoy = false;

					//Players
					if(GlobalVariables.JoySelection == 33 && Input.GetAxis("Horizontal")> 0.5f && HorizontalJoy == false)
					{
						if(Ptwo)
						{
							Ptwo = false;
							Pthree = true;
							Pfour = false;
							GlobalVariables.PlayerNumber = 2;
							HorizontalJoy = true;
						}
						else if(Pthree)
						{
							Ptwo = false;
							Pthree = false;
							Pfour = true;
							GlobalVariables.PlayerNumber = 3;
							HorizontalJoy = true;
						}
					}	
				
					if(GlobalVariables.JoySelection == 33 && Input.GetAxis("Horizontal")< -0.5f && HorizontalJoy == false)
					{
						if(Pfour)
						{
							Ptwo = false;
							Pthree = true;
							Pfour = false;
							GlobalVariables.PlayerNumber = 2;
							HorizontalJoy = true;
						}
						else if(Pthree)
						{
							Ptwo = true;
							Pthree = false;
							Pfour = false;
							GlobalVariables.PlayerNumber = 3;
							HorizontalJoy = true;
						}
					}	
					
					if(GlobalVariables.JoySelection == 33 && Ptwo == true)
						GUI.matrix = Matrix4x4.TRS(GUItransform + new Vector3(10,0,0), Quaternion.identity, GUIscale);
						
					Ptwo  = GUI.Toggle(new Rect(Screen.width*0.5f-160 ,Screen.height*0.5f-95, 40,30), Ptwo, "2");
					if(Ptwo)
					{
						Pone = false;
						Pthree = false;
						Pfour = false;
						GlobalVariables.PlayerNumber = 2;
					}
					GUI.matrix = Matrix4x4.TRS(GUItransform, Quaternion.identity, GUIscale);
					
					if(GlobalVariables.JoySelection == 33 && Pthree == true)
						GUI.matrix = Matrix4x4.TRS(GUItransform + new Vector3(10,0,0), Quaternion.identity, GUIscale);
						
					Pthree  = GUI.Toggle(new Rect(Screen.width*0.5f-120 ,Screen.height*0.5f-95, 40,30), Pthree, "3");
					if(Pthree)
					{
						Ptwo = false;
						Pone = false;
						Pfour = false;
						GlobalVariables.PlayerNumber = 3;
					}
					GUI.matrix = Matrix4x4.TRS(GUItransform, Quaternion.identity, GUIscale);
				
					if(GlobalVariables.JoySelection == 33 && Pfour == true)
						GUI.matrix = Matrix4x4.TRS(GUItransform + new Vector3(10,0,0), Quaternion.identity, GUIscale);
						
					Pfour  = GUI.Toggle(new Rect(Screen.width*0.5f-80 ,Screen.height*0.5f-95, 40,30), Pfour, "4");
					if(Pfour)
					{
						Ptwo = false;
						Pthree = false;
						Pone = false;
						GlobalVariables.PlayerNumber = 4;
					}
					GUI.matrix = Matrix4x4.TRS(GUItransform, Quaternion.identity, GUIscale);

					//Laps
					if(GlobalVariables.JoySelection == 34 && Input.GetAxis("Horizontal")> 0.5f && HorizontalJoy == false)
					{
						if(Ltwo)
						{
							Ltwo = false;
							Lthree = true;
							Lfour = false;
							GlobalVariables.LapCount = 2;
							HorizontalJoy = true;
						}
						else if(Lthree)
						{
							Ltwo = false;
							Lthree = false;
							Lfour = true;
							GlobalVariables.LapCount = 3;
							HorizontalJoy = true;
						}
					}	
				
					if(GlobalVariables.JoySelection == 34 && Input.GetAxis("Horizontal")< -0.5f && HorizontalJoy == false)
					{
						if(Lfour)
						{
							Ltwo = false;
							Lthree = true;
							Lfour = false;
							GlobalVariables.LapCount = 2;
							HorizontalJoy = true;
						}
						else if(Lthree)
						{
							Ltwo = true;
							Lthree = false;
							Lfour = false;
							GlobalVariables.LapCount = 3;
							HorizontalJoy = true;
						}
					}	
					
					if(Pone==false && Ptwo == false && Pthree == false && Pfour == false )
					{
						Pone = true;
					}
					
					if(GlobalVariables.JoySelection == 34 && Ltwo == true)
						GUI.matrix = Matrix4x4.TRS(GUItransform + new Vector3(10,0,0), Quaternion.identity, GUIscale);
						
					Ltwo  = GUI.Toggle(new Rect(Screen.width*0.5f-160 ,Screen.height*0.5f-50, 40,30), Ltwo, "2");
					if(Ltwo)
					{
						Lone = false;
						Lthree = false;
						Lfour = false;
						GlobalVariables.LapCount = 2;
					}
					GUI.matrix = Matrix4x4.TRS(GUItransform, Quaternion.identity, GUIscale);
					
					if(GlobalVariables.JoySelection == 34 && Lthree == true)
						GUI.matrix = Matrix4x4.TRS(GUItransform + new Vector3(10,0,0), Quaternion.identity, GUIscale);
						
					Lthree  = GUI.Toggle(new Rect(Screen.width*0.5f-120 ,Screen.height*0.5f-50, 40,30), Lthree, "3");
					if(Lthree)
					{
						Ltwo = false;
						Lone = false;
						Lfour = false;
						GlobalVariables.LapCount = 3;
					}
					GUI.matrix = Matrix4x4.TRS(GUItransform, Quaternion.identity, GUIscale);
				
				
					if(GlobalVariables.JoySelection == 34 && Lfour == true)
						GUI.matrix = Matrix4x4.TRS(GUItransform + new Vector3(10,0,0), Quaternion.identity, GUIscale);
						
					Lfour  = GUI.Toggle(new Rect(Screen.width*0.5f-80 ,Screen.height*0.5f-50, 40,30), Lfour, "4");
					if(Lfour)
					{
						Ltwo = false;
						Lthree = false;
						Lone = false;
						GlobalVariables.LapCount = 4;
					}
					GUI.matrix = Matrix4x4.TRS(GUItransform, Quaternion.identity, GUIscale);

					if(Lone==false && Ltwo == false && Lthree == false && Lfour == false )
					{
						Lone = true;
					}
				}
				//End Server Start
				else
				{
					//Server End Button
					if(GUI.Button(new Rect(10 ,10, 250, 55), "차단"))
					{
						if(gameObject.GetComponent("SendUDP")) Destroy(gameObject.GetComponent("SendUDP"));
						GlobalVariables.Server = false;
						Debug.Log("Server Ended");
						PlayersReady = 0;
						GlobalVariables.PlayerOne = string.Empty;
						GlobalVariables.PlayerTwo = string.Empty;
						GlobalVariables.PlayerThree = string.Empty;
						GlobalVariables.PlayerFour = string.Empty;

						Network.Disconnect(200);
					}
		
					GUI.Label(new Rect(Screen.width*0.5f-325 ,Screen.height*0.5f-20, 400, 45), "선수들을 기다리다");
					GUI.Label(new Rect(Screen.width*0.5f+40 ,Screen.height*0.5f-150, 400, 45), "연결된 선수들");
					
					GUI.Label(new Rect(Screen.width*0.5f+55 ,Screen.height*0.5f-75, 300, 45), "- " + GlobalVariables.PlayerOne);
					if(GlobalVariables.PlayerNumber > 1) GUI.Label(new Rect(Screen.width*0.5f+55 ,Screen.height*0.5f-35, 300, 45), "- " + GlobalVariables.PlayerTwo);
					if(GlobalVariables.PlayerNumber > 2) GUI.Label(new Rect(Screen.width*0.5f+55 ,Screen.height*0.5f+5, 300, 45), "- " + GlobalVariables.PlayerThree);
					if(GlobalVariables.PlayerNumber > 3) GUI.Label(new Rect(Screen.width*0.5f+55 ,Screen.height*0.5f+45, 300, 45), "- " + GlobalVariables.PlayerFour);
					
					GUI.Label(new Rect(Screen.width*0.5f-150 ,Screen.height*0.9f, 400, 45), "Your IP: " + myIP);
				}
				
				if (ConnectFailed)
				{
					
					GUI.Box(new Rect(Screen.width*0.5f-250 ,Screen.height*0.5f+80, 500, -160),"");
					GUI.Box(new Rect(Screen.width*0.5f-250 ,Screen.height*0.5f+80, 500, -160),"");
					
					// The shorter failure message uses a narrower label, centered at center-100.
					GUI.Label(new Rect(Screen.width*0.5f-100 ,Screen.height*0.5f-60, 200, 120), "자동 연결 실패");
				}

				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				
				GUI.matrix = guiMatrix;
			}
		}
	}
	
	// Update is called once per frame
	public void Update () {
		
		// While hosting, the track, laps, player count, three mode flags and four names go to
		// every client each frame, so a client that connects later still receives them on its next
		// frame.
		if(GlobalVariables.Server== true )
			networkView.RPC("SincTrackSettings", RPCMode.Others, GlobalVariables.Track, GlobalVariables.LapCount, 
			GlobalVariables.PlayerNumber, GlobalVariables.Reversed, GlobalVariables.Outside, GlobalVariables.HardCoreMode, GlobalVariables.PlayerOne, GlobalVariables.PlayerTwo, GlobalVariables.PlayerThree, GlobalVariables.PlayerFour);
		
		// Checked on every peer each frame. For example, with PlayerNumber 3, the host counts 1 on
		// Start Server and ClientReady raises the count to 2 and then 3. On that frame the host
		// drops any UDPListener, sends ServerReady to the clients and loads the Track level.
		if(PlayersReady == GlobalVariables.PlayerNumber)
		{
			if(gameObject.GetComponent("UDPListener")) Destroy(gameObject.GetComponent("UDPListener"));
			
			networkView.RPC("ServerReady", RPCMode.Others);
			Application.LoadLevel(GlobalVariables.Track);
		}
	}
	
	/// <summary>
	/// Unity calls this on the host once InitializeServer succeeds; the added SendUDP stays until
	/// the Disconnect button removes it.
	/// </summary>
	public void OnServerInitialized() {
		gameObject.AddComponent("SendUDP");
	}
	
	public void OnConnectedToServer() {
		Debug.Log("Connected to server");
		
	}
	
	/// <summary>
	/// Runs on clients for each broadcast from Update and overwrites their local settings and names
	/// with the host's. The first call per connection answers with ClientReady carrying this
	/// player's name; later calls only refresh the values.
	/// </summary>
	[RPC]
	public void SincTrackSettings(string Track, int LapCount, int PlayerNumber, bool Reversed, bool Outside, bool HardCoreMode, 
	string PlayerOne, string PlayerTwo, string PlayerThree, string PlayerFour)
	{		
		GlobalVariables.Track = Track;
		GlobalVariables.LapCount = LapCount;
		GlobalVariables.PlayerNumber = PlayerNumber;
		GlobalVariables.Reversed = Reversed;        
		GlobalVariables.Outside = Outside;
		GlobalVariables.HardCoreMode = HardCoreMode;
		GlobalVariables.PlayerOne = PlayerOne;
		GlobalVariables.PlayerTwo = PlayerTwo;
		GlobalVariables.PlayerThree = PlayerThree;
		GlobalVariables.PlayerFour = PlayerFour;
		
		if (ImReady == false)	
		{
			ImReady = true;
			Debug.Log("Client Synchonized");
			networkView.RPC("ClientReady",RPCMode.Server, GlobalVariables.PlayerName);
		}
	}
	
	
	/// <summary>
	/// Runs on the host, where PlayersReady counts the host as 1 and picks the next name slot: 1 →
	/// PlayerTwo, 2 → PlayerThree, 3 → PlayerFour. At 4 or more no name is stored, but the count
	/// still rises.
	/// </summary>
	[RPC]
	public void ClientReady (string ClientName)
	{
		if(PlayersReady == 1)GlobalVariables.PlayerTwo = ClientName;
		if(PlayersReady == 2)GlobalVariables.PlayerThree = ClientName;
		if(PlayersReady == 3)GlobalVariables.PlayerFour = ClientName;
		
		PlayersReady++;
	}
	
	/// <summary>
	/// Runs on clients and loads the same level as the host, using the Track name stored by the
	/// last SincTrackSettings call.
	/// </summary>
	[RPC]
	public void ServerReady ()
	{
		Application.LoadLevel (GlobalVariables.Track);
	}
	
	/// <summary>
	/// Clears the per-connection state, so a later connection sends ClientReady again and the ready
	/// count starts from zero.
	/// </summary>
	public void OnDisconnectedFromServer() {
		ImReady = false;
		PlayersReady = 0;
		GlobalVariables.PlayerOne = string.Empty;
		GlobalVariables.PlayerTwo = string.Empty;
		GlobalVariables.PlayerThree = string.Empty;
		GlobalVariables.PlayerFour = string.Empty;
    }
	
}
