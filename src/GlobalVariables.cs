using System;
using UnityEngine;

/// <summary>
/// The game's state on the GlobalGameVariables object: settings, bike parts, colour, credits, the
/// race being set up, the multiplayer lobby and the gamepad selection. The defaults are those of a
/// first launch; InitMainMenu loads the saved values over them.
/// </summary>
[Serializable]
public class GlobalVariables : MonoBehaviour
{
	// Settings; sliders step by 25, quality is 1, 33, 66 or 100, and Lang 1 is English, 2 Korean.
	public int Lang = 1;
	public int Visibility = 100;
	public int Vibrations = 100;
	public int Volume = 100;
	public int Quality = 100;
	public bool Particles = true;
	public bool Environment = true;
	public bool Gyro = true;
	public int PlayedTimes;
	public bool mpWelcome = true;
	
	// Installed bike parts, and the levels that the garage previews.
	public int JetType;
	public int CoolingType;
	public int NebType;
	public int PowerCellType;
	public int TailType;
	public int UpWingsType;
	public int WingsType;
	public int StabilizerType;
	public int GlassType;
	public int JetTypeUpgrade;
	public int CoolingTypeUpgrade;
	public int NebTypeUpgrade;
	public int PowerCellTypeUpgrade;
	public int TailTypeUpgrade;
	public int UpWingsTypeUpgrade;
	public int WingsTypeUpgrade;
	public int StabilizerTypeUpgrade;
	public int GlassTypeUpgrade;
	public int ColorRed = 1;
	public int ColorGreen = 1;
	public int ColorBlue = 1;
	public int Credits;
	public int Cost;
	
	// The race being set up; tracks are unlocked in the order of the single-player list.
	public string Track = "Select Track";
	public string RaceType;
	public int SelectedTrack = 1;
	public int TrackUnlocked = 1;
	public int LapCount = 2;
	public bool SinglePlayer;
	public bool Reversed;
	public bool Outside;
	public bool HardCoreMode;
	public bool PassShieldMode;
	public bool SpeedShieldMode;
	public bool RandomPUPs;
	public Vector2[] GreenOBSNumber = new Vector2[0];
	public Vector2[] RedOBSNumber = new Vector2[0];
	public Vector2[] BlueOBSNumber = new Vector2[0];
	public Vector2[] YellowOBSNumber = new Vector2[0];
	
	// Multiplayer lobby; remoteIP points at this machine until the player types another.
	public bool Server;
	public int PlayerNumber = 2;
	public string PlayerName = "Player";
	public string PlayerOne = string.Empty;
	public string PlayerTwo = string.Empty;
	public string PlayerThree = string.Empty;
	public string PlayerFour = string.Empty;
	public string remoteIP = "127.0.0.1";
	public int remotePort = 25001;
	
	// Gamepad navigation: the selected button index within BTNlowindex..BTNmaxindex, and the
	// accept and back buttons.
	public int JoySelection;
	public int[] BTNArray = new int[0];
	public int BTNlowindex;
	public int BTNmaxindex;
	public bool AcceptButton;
	public bool BackButton;
	
	public virtual void Awake()
	{
		// The menu finds this object again when it is re-entered after a race.
		DontDestroyOnLoad(gameObject);
	}
}
