/*
 * Watches for a back input each frame. In multiplayer it disconnects and loads the main menu; in
 * single player it toggles a pause that nearly stops game time. While paused, OnGUI draws a
 * two-button Resume/Exit menu in one of two language layouts, chosen by the shared Lang setting.
 * The menu works with mouse clicks or with the vertical axis and accept input from
 * GlobalVariables.
 */
using System;
using UnityEngine;

[Serializable]
public class Disconnect : MonoBehaviour
{
	private Joystick thisButton;
	private GlobalVariables GV;
	private bool PauseMenu;
	private bool pressed;
	private GUISkin MySkin;
	private GUISkin MySkin2;
	private Texture Background;
	private Texture BlackT;
	/// <summary>
	/// Focused pause-menu item: 1 for Resume and 2 for Exit. It starts at 0, so neither is
	/// highlighted or accepted until the stick first moves.
	/// </summary>
	public int GamePadFocus;
	/// <summary>
	/// Latch so one stick deflection moves focus only one step. It is cleared when the vertical
	/// axis returns to between -0.5 and 0.5.
	/// </summary>
	public bool PausePressed;
	
	public virtual void Start()
	{
		this.thisButton = (Joystick) this.transform.GetComponent("Joystick");
		this.GV = (GlobalVariables) GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
		this.Background = (Texture) Resources.Load("window_texture");
		this.MySkin = (GUISkin) Resources.Load("MySkin");
		this.MySkin2 = (GUISkin) Resources.Load("MySkinKorean");
		this.BlackT = (Texture) Resources.Load("Black");
	}
	
	public virtual void Update()
	{
		// Any of four sources counts: a tap on the Joystick component, the Back button, the shared
		// BackButton flag or the Menu key.
		if (this.thisButton.tapCount > 0 || Input.GetButton("Back") || this.GV.BackButton || Input.GetKeyDown(KeyCode.Menu)) {
			// The pressed flag makes this edge-triggered, so a held back input toggles pause only
			// once until it is released.
			if (!this.pressed) {
				this.pressed = true;
				if (!this.GV.SinglePlayer) {
					Network.Disconnect();
					Application.LoadLevel("MainMenuLevel");
				}
				else if (!this.PauseMenu) {
					// A time scale of 0.001 rather than 0 keeps time moving very slowly while
					// paused. Resuming sets 0.75, the speed that every resume and exit path here
					// restores.
					Time.timeScale = 0.001f;
					this.PauseMenu = true;
				} else {
					Time.timeScale = 0.75f;
					this.PauseMenu = false;
				}
			}
		}
		else
		{
			this.pressed = false;
		}
	}
	
	public virtual void OnGUI()
	{
		if (this.PauseMenu) {
			if (this.GV.Lang == 1) {
				GUI.Box(new Rect(0, 0, Screen.width, Screen.height), this.BlackT);
				GUI.skin = this.MySkin;
				GUI.DrawTexture(new Rect(((Screen.width * 0.5f) - 110), ((Screen.height * 0.5f) - 100), 220, 200), this.Background);
				// The negated tests mean an axis above 0.5 or below -0.5. Either direction
				// advances focus, wrapping from 2 back to 1.
				if ((!(Input.GetAxis("Vertical") <= 0.5f) && !this.PausePressed) || (!(Input.GetAxis("Vertical") >= -0.5f) && !this.PausePressed)) {
					this.GamePadFocus++;
					this.PausePressed = true;
				}
				if (this.GamePadFocus > 2) {
					this.GamePadFocus = 1;
				}
				if (this.GamePadFocus == 1) {
					// The focused button is drawn 10 pixels to the right. The matrix is reset
					// right after so later controls are not shifted.
					GUI.matrix = Matrix4x4.TRS(new Vector3(10, 0, 0), Quaternion.identity, Vector3.one);
				}
				if (GUI.Button(new Rect(((Screen.width * 0.5f) - 85), ((Screen.height * 0.5f) - 65), 170, 60), "Resume")) {
					Time.timeScale = 0.75f;
					this.PauseMenu = false;
				}
				GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, Vector3.one);
				if (this.GV.AcceptButton && this.GamePadFocus == 1) {
					Time.timeScale = 0.75f;
					this.PauseMenu = false;
				}
				if (this.GamePadFocus == 2) {
					GUI.matrix = Matrix4x4.TRS(new Vector3(10, 0, 0), Quaternion.identity, Vector3.one);
				}
				if (GUI.Button(new Rect(((Screen.width * 0.5f) - 85), ((Screen.height * 0.5f) + 5), 170, 60), "Exit")) {
					Time.timeScale = 0.75f;
					Network.Disconnect();
					// GlobalGameVariables is destroyed only when leaving the GenerateTrack level.
					if (Application.loadedLevelName == "GenerateTrack") {
						UnityEngine.Object.Destroy(GameObject.Find("GlobalGameVariables"));
					}
					Application.LoadLevel("MainMenuLevel");
				}
				if (!(Input.GetAxis("Vertical") >= 0.5f) && !(Input.GetAxis("Vertical") <= -0.5f)) {
					this.PausePressed = false;
				}
				if (this.GV.AcceptButton && this.GamePadFocus == 2) {
					Time.timeScale = 0.75f;
					Network.Disconnect();
					if (Application.loadedLevelName == "GenerateTrack") {
						UnityEngine.Object.Destroy(GameObject.Find("GlobalGameVariables"));
					}
					Application.LoadLevel("MainMenuLevel");
				}
				GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, Vector3.one);
			}
			// Same menu as the Lang 1 branch, with the Korean skin, wider boxes and Korean labels;
			// edits to one branch need matching edits to the other.
			if (this.GV.Lang == 2) {
				GUI.Box(new Rect(0, 0, Screen.width, Screen.height), this.BlackT);
				GUI.skin = this.MySkin2;
				GUI.DrawTexture(new Rect(((Screen.width * 0.5f) - 130), ((Screen.height * 0.5f) - 100), 260, 200), this.Background);
				if ((!(Input.GetAxis("Vertical") <= 0.5f) && !this.PausePressed) || (!(Input.GetAxis("Vertical") >= -0.5f) && !this.PausePressed)) {
					this.GamePadFocus++;
					this.PausePressed = true;
				}
				if (this.GamePadFocus > 2) {
					this.GamePadFocus = 1;
				}
				if (this.GamePadFocus == 1) {
					GUI.matrix = Matrix4x4.TRS(new Vector3(10, 0, 0), Quaternion.identity, Vector3.one);
				}
				if (GUI.Button(new Rect(((Screen.width * 0.5f) - 105), ((Screen.height * 0.5f) - 65), 210, 60), "\uB2E4\uC2DC \uC2DC\uC791\uD558\uB2E4")) {
					Time.timeScale = 0.75f;
					this.PauseMenu = false;
				}
				GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, Vector3.one);
				if (this.GV.AcceptButton && this.GamePadFocus == 1) {
					Time.timeScale = 0.75f;
					this.PauseMenu = false;
				}
				if (this.GamePadFocus == 2) {
					GUI.matrix = Matrix4x4.TRS(new Vector3(10, 0, 0), Quaternion.identity, Vector3.one);
				}
				if (GUI.Button(new Rect(((Screen.width * 0.5f) - 105), ((Screen.height * 0.5f) + 5), 210, 60), "\uCD9C\uAD6C")) {
					Time.timeScale = 0.75f;
					Network.Disconnect();
					if (Application.loadedLevelName == "GenerateTrack") {
						UnityEngine.Object.Destroy(GameObject.Find("GlobalGameVariables"));
					}
					Application.LoadLevel("MainMenuLevel");
				}
				if (!(Input.GetAxis("Vertical") >= 0.5f) && !(Input.GetAxis("Vertical") <= -0.5f)) {
					this.PausePressed = false;
				}
				if (this.GV.AcceptButton && this.GamePadFocus == 2) {
					Time.timeScale = 0.75f;
					Network.Disconnect();
					if (Application.loadedLevelName == "GenerateTrack") {
						UnityEngine.Object.Destroy(GameObject.Find("GlobalGameVariables"));
					}
					Application.LoadLevel("MainMenuLevel");
				}
				GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, Vector3.one);
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
