/*
 * Shows the pre-race menu. Start hides both joystick overlays, loads GUI assets and sets
 * QualitySettings. OnGUI draws power-up counts and CurveHolder progress over a bottom bar. Once
 * the track curves are ready and a second has passed, Update waits for the animation to stop or a
 * key press, then enables MPInit and destroys this object.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class MenuCamera : MonoBehaviour
{
	private CurveHolder TrackC;

	public virtual void Start()
	{
		this.LJGUI = (GUITexture) GameObject.Find("LeftJoystick").GetComponent(typeof(GUITexture));
		this.RJGUI = (GUITexture) GameObject.Find("RightJoystick").GetComponent(typeof(GUITexture));
		this.LJGUI.enabled = false;
		this.RJGUI.enabled = false;
		this.BlackT = (Texture) Resources.Load("TextBackground");
		this.Green = (Texture) Resources.Load("PUp_Green");
		this.Red = (Texture) Resources.Load("PUp_Red");
		this.Yellow = (Texture) Resources.Load("PUp_Yellow");
		this.Blue = (Texture) Resources.Load("PUp_Blue");
		this.MySkin = (GUISkin) Resources.Load("MySkin");
		this.MySkin2 = (GUISkin) Resources.Load("MySkinKorean");
		// Cached for OnGUI; Update looks up the same component again every frame into TrackC.
		CurveHolder = (CurveHolder) GameObject.Find("TrackCurve").GetComponent("CurveHolder");
		GlobalVariables = (GlobalVariables) GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
		// Only 1, 33, 66 and 100 are handled; other values leave QualitySettings as they were, and
		// only 100 allows a pixel light.
		if (this.GlobalVariables.Quality == 1)
		{
			QualitySettings.masterTextureLimit = 2;
			QualitySettings.pixelLightCount = 0;
		}
		if (this.GlobalVariables.Quality == 33)
		{
			QualitySettings.masterTextureLimit = 1;
			QualitySettings.pixelLightCount = 0;
		}
		if (this.GlobalVariables.Quality == 66)
		{
			QualitySettings.masterTextureLimit = 0;
			QualitySettings.pixelLightCount = 0;
		}
		if (this.GlobalVariables.Quality == 100)
		{
			QualitySettings.masterTextureLimit = 0;
			QualitySettings.pixelLightCount = 1;
		}
	}

	public virtual void Update()
	{
		TrackC = (CurveHolder) GameObject.Find("TrackCurve").GetComponent("CurveHolder");
		// Input or the animation's end counts only once curves are ready and over one second has
		// passed.
		if (TrackC.CurvesReady && !(Time.timeSinceLevelLoad <= 1))
			if (!gameObject.animation.isPlaying || Input.anyKey)
			{
				this.LJGUI.enabled = true;
				this.RJGUI.enabled = true;
				MPInit multiplayerInit = (MPInit) GameObject.Find("MultiplayerInit").GetComponent("MPInit");
				multiplayerInit.enabled = true;
				// Destroying the object ends this script, so the hand-off happens once.
				Object.Destroy(gameObject);
			}
	}

	public virtual void OnGUI()
	{
		GUI.skin = this.MySkin;
		// Layout is written for a virtual 800 by 480 screen; the scale is capped at 1 so larger
		// screens draw at native size.
		GUIscale.x = Screen.width/800.05f;
		GUIscale.y = Screen.height/480.05f;
		GUIscale.z = 1;
		Matrix4x4 oldMatrix = GUI.matrix;
		// Scaling down keeps the screen centre fixed: at width 400 the scale is about 0.5 and the
		// offset about 100, so centre x 200 maps to 0.5 times 200 plus 100, still 200. Wider
		// screens clamp the offset to 0.
		GUItransform.x = (800 - Screen.width)*GUIscale.x*0.5f;
		GUItransform.y = (480 - Screen.height)*GUIscale.y*0.5f;
		GUItransform.z = 1;
		GUItransform.x = Mathf.Clamp(GUItransform.x, 0, 5000);
		GUItransform.y = Mathf.Clamp(GUItransform.y, 0, 5000);
		GUIscale.x = Mathf.Clamp(GUIscale.x, 0, 1);
		GUIscale.y = Mathf.Clamp(GUIscale.y, 0, 1);
		GUI.matrix = Matrix4x4.TRS(GUItransform, Quaternion.identity, GUIscale);
		GUI.DrawTexture(new Rect(Screen.width*0.5f - 400,Screen.height*0.5f + 192,800,50), BlackT);
		// Icons appear only for counts above zero, 64 pixels apart, with the count drawn over each
		// icon's corner.
		if (CurveHolder.GreenP > 0)
		{
			GUI.DrawTexture(new Rect(Screen.width*0.5f + 82,Screen.height*0.5f + 200,40,40), Green, ScaleMode.ScaleToFit, true);
			GUI.Label(new Rect(Screen.width*0.5f + 82,Screen.height*0.5f + 200,20,20), String.Empty + CurveHolder.GreenP);
		}
		if (CurveHolder.RedP > 0)
		{
			GUI.DrawTexture(new Rect(Screen.width*0.5f + 146,Screen.height*0.5f + 200,40,40), Red, ScaleMode.ScaleToFit, true);
			GUI.Label(new Rect(Screen.width*0.5f + 146,Screen.height*0.5f + 200,20,20), String.Empty + CurveHolder.RedP);
		}
		if (CurveHolder.BlueP > 0)
		{
			GUI.DrawTexture(new Rect(Screen.width*0.5f + 210,Screen.height*0.5f + 200,40,40), Blue, ScaleMode.ScaleToFit, true);
			GUI.Label(new Rect(Screen.width*0.5f + 210,Screen.height*0.5f + 200,20,20), String.Empty + CurveHolder.BlueP);
		}
		if (CurveHolder.YellowP > 0)
		{
			GUI.DrawTexture(new Rect(Screen.width*0.5f + 274,Screen.height*0.5f + 200,40,40), Yellow, ScaleMode.ScaleToFit, true);
			GUI.Label(new Rect(Screen.width*0.5f + 274,Screen.height*0.5f + 200,20,20), String.Empty + CurveHolder.YellowP);
		}
		if (GlobalVariables.Lang == 1)
		{
			// Progress text shows until the value is exactly 100, then the start prompt replaces
			// it.
			if (CurveHolder.Progress != 100)
			{
				GUI.Label(new Rect(Screen.width*0.5f - 300,Screen.height*0.5f + 200,400,45), "Race ready: " + CurveHolder.Progress);
			}

			else
			{
				GUI.Label(new Rect(Screen.width*0.5f - 350,Screen.height*0.5f + 200,400,45), "touch screen to start");
			}
		}
		if (this.GlobalVariables.Lang == 2)
		{
			// The second skin stays set until the next call resets it at the top; other Lang
			// values show no status text.
			GUI.skin = this.MySkin2;
			if (CurveHolder.Progress != 100)
			{
				GUI.Label(new Rect(Screen.width*0.5f - 300,Screen.height*0.5f + 195,400,45), "레이스 준비: " + CurveHolder.Progress);
			}
			else
			{
				GUI.Label(new Rect(Screen.width*0.5f - 350,Screen.height*0.5f + 195,400,45), "어떤 단추든지 누르십시오");
			}
		}
		// Restoring the matrix keeps this scaling from affecting GUI drawn by other scripts.
		GUI.matrix = oldMatrix;
	}

	private CurveHolder CurveHolder;
	private GlobalVariables GlobalVariables;

	private GUITexture LJGUI;
	private GUITexture RJGUI;
	private Texture BlackT;
	private Texture Blue;
	private Texture Red;
	private Texture Green;
	private Texture Yellow;
	private GUISkin MySkin;
	private GUISkin MySkin2;
	private Vector3 GUIscale;
	private Vector3 GUItransform;

	public virtual void Main()
	{
	}
}
