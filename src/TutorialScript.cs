/*
 * Runs a race tutorial that shows four hint panels, in English or Korean, one at a time, each of
 * which freezes time. A shared step counter, MessageNow, drives it. OnGUI shows a panel on the
 * even steps 0, 2, 4 and 6, and holds time at zero until the player taps ok or GV.AcceptButton is
 * set. That moves the counter to the next odd step and resumes play at 0.75 speed. The Start
 * coroutine moves the counter from 1 to 2 and from 3 to 4 after timed waits, and Update advances
 * it when lap 2 begins. Update also raises objects tagged PUp for lap 1 and lowers them back for
 * lap 2.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class TutorialScript : MonoBehaviour
{
	private GUISkin MySkin;

	private GUISkin MySkin2;

	private Texture Background;

	/// <summary>
	/// Tutorial step: the even values 0 to 6 show a panel, and the odd values are the gaps between
	/// panels. It is written by Start, Update and OnGUI.
	/// </summary>
	private int MessageNow;

	private Statistics Stat;

	/// <summary>
	/// Lap seen on the previous Update, so each lap change acts once. It starts at 0, so a race
	/// already on lap 1 takes the lap-1 branch on the first frame.
	/// </summary>
	private int LastLap;

	private GlobalVariables GV;

	/// <summary>
	/// Scale and offset for the GUI matrix, recomputed on every OnGUI call.
	/// </summary>
	private Vector3 GUIscale;

	private Vector3 GUItransform;

	public virtual IEnumerator Start()
	{
		// Both objects are found by scene name, and their components by type name as strings.
		GV = (GlobalVariables)(GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables"));
		MySkin = (GUISkin)Resources.Load("MySkin");
		MySkin2 = (GUISkin)Resources.Load("MySkinKorean");
		Background = (Texture)Resources.Load("window_texture");
		Stat = (Statistics)(GameObject.Find("Statistics").GetComponent("Statistics"));
		// Waits until the welcome panel is dismissed, which sets step 1.
		while (MessageNow < 1)
		{
			yield return null;
		}
		// WaitForSeconds counts scaled time, so at timeScale 0.75 these 15 seconds last 20 real
		// seconds, and the wait stalls while a panel holds timeScale at 0.
		yield return new WaitForSeconds(15);
		// Step 1 becomes 2, which shows the acceleration-circle panel.
		MessageNow++;
		// MessageNow is already at least 2 here, so this loop and the later one pass at once. The
		// next wait therefore begins while panel 2 holds time at 0, and it only advances after
		// that panel is dismissed.
		while (MessageNow < 1)
		{
			yield return null;
		}
		yield return new WaitForSeconds(15);
		// Step 3 becomes 4, which shows the obstacle panel.
		MessageNow++;
		while (MessageNow < 1)
		{
			yield return null;
		}
		// No step change follows this last wait; step 6 comes from Update.
		yield return new WaitForSeconds(15);
	}

	public virtual void Update()
	{
		// On the first frame of lap 1, every PUp object is raised by 1000 units.
		if (Stat.ActualLap == 1 && LastLap != Stat.ActualLap)
		{
			foreach (GameObject powerUp in GameObject.FindGameObjectsWithTag("PUp"))
			{
				Vector3 pos = powerUp.transform.position;
				pos.y = powerUp.transform.position.y + 1000;
				powerUp.transform.position = pos;
			}
		}
		// On the first frame of lap 2, the same objects are lowered by 1000, undoing the lap-1
		// move, and the counter advances. From step 5 this shows the power-up panel at step 6.
		if (Stat.ActualLap == 2 && LastLap != Stat.ActualLap)
		{
			MessageNow++;
			foreach (GameObject powerUp in GameObject.FindGameObjectsWithTag("PUp"))
			{
				Vector3 pos = powerUp.transform.position;
				pos.y = powerUp.transform.position.y - 1000;
				powerUp.transform.position = pos;
			}
		}
		// Recorded after both checks, so each lap's branch fires only on the frame that lap first
		// appears.
		LastLap = Stat.ActualLap;
	}

	public virtual void OnGUI()
	{
		// Only Lang values 1 and 2 draw anything. The two blocks differ only in skin and strings.
		if (GV.Lang == 1)
		{
			GUI.skin = MySkin;
			// The reference layout is 800x480. A 400x240 screen gives a scale of about 0.5 and an
			// x offset of (800-400)*0.5*0.5 = 100. A 1600-wide screen gives a negative offset,
			// clamped to 0, and a scale clamped to 1, so the GUI is never enlarged.
			GUIscale.x = Screen.width / 800.05f;
			GUIscale.y = Screen.height / 480.05f;
			GUIscale.z = 1;
			// Saved so the matrix can be restored at the end and later GUI drawing keeps its own
			// transform.
			Matrix4x4 svMat = GUI.matrix;
			GUItransform.x = (800 - Screen.width) * GUIscale.x * 0.5f;
			GUItransform.y = (480 - Screen.height) * GUIscale.y * 0.5f;
			GUItransform.z = 1;
			GUItransform.x = Mathf.Clamp(GUItransform.x, 0, 5000);
			GUItransform.y = Mathf.Clamp(GUItransform.y, 0, 5000);
			GUIscale.x = Mathf.Clamp(GUIscale.x, 0, 1);
			GUIscale.y = Mathf.Clamp(GUIscale.y, 0, 1);
			GUI.matrix = Matrix4x4.TRS(GUItransform, Quaternion.identity, GUIscale);
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			if (MessageNow == 0)
			{
				// The rect starts 150 below the centre with height -300, so the box spans from 150
				// above to 150 below the screen centre and is 600 wide. Positions use Screen size
				// before the matrix above transforms them.
				GUI.Box(new Rect(Screen.width * 0.5f - 300, Screen.height * 0.5f + 150, 600, -300), string.Empty);
				GUI.Box(new Rect(Screen.width * 0.5f - 300, Screen.height * 0.5f + 150, 600, -300), string.Empty);
				GUI.Label(new Rect(Screen.width * 0.5f - 250, Screen.height * 0.5f - 150, 500, 200), "Welcome in G-Bikes tutorial, wait for race to start and try controling your G-Bike with left and right button down on the screen");
				// Set on every OnGUI call while this panel shows, so time stays frozen until it is
				// dismissed.
				Time.timeScale = 0;
				if (GUI.Button(new Rect(Screen.width * 0.5f - 160, Screen.height * 0.5f + 45, 320, 75), "ok"))
				{
					MessageNow++;
					Time.timeScale = 0.75f;
				}
				// AcceptButton is only read here, never reset. Either path moves to the odd step
				// and resumes play at 0.75 speed.
				if (GV.AcceptButton)
				{
					MessageNow++;
					Time.timeScale = 0.75f;
				}
			}
			if (MessageNow == 2)
			{
				GUI.Box(new Rect(Screen.width * 0.5f - 300, Screen.height * 0.5f + 150, 600, -300), string.Empty);
				GUI.Box(new Rect(Screen.width * 0.5f - 300, Screen.height * 0.5f + 150, 600, -300), string.Empty);
				GUI.Label(new Rect(Screen.width * 0.5f - 250, Screen.height * 0.5f - 150, 500, 200), "Colored circle around your G-Bike shows your ideal path for maximum acceleration, if you stay in green area, you will accelerate faster.");
				Time.timeScale = 0;
				if (GUI.Button(new Rect(Screen.width * 0.5f - 160, Screen.height * 0.5f + 45, 320, 75), "ok"))
				{
					MessageNow++;
					Time.timeScale = 0.75f;
				}
				if (GV.AcceptButton)
				{
					MessageNow++;
					Time.timeScale = 0.75f;
				}
			}
			if (MessageNow == 4)
			{
				GUI.Box(new Rect(Screen.width * 0.5f - 300, Screen.height * 0.5f + 150, 600, -300), string.Empty);
				GUI.Box(new Rect(Screen.width * 0.5f - 300, Screen.height * 0.5f + 150, 600, -300), string.Empty);
				GUI.Label(new Rect(Screen.width * 0.5f - 250, Screen.height * 0.5f - 150, 500, 200), "Try to avoid obstacles, collision with obstacles will slow your G-Bike and reduce amount of credits you will get for finishing race");
				Time.timeScale = 0;
				if (GUI.Button(new Rect(Screen.width * 0.5f - 160, Screen.height * 0.5f + 45, 320, 75), "ok"))
				{
					MessageNow++;
					Time.timeScale = 0.75f;
				}
				if (GV.AcceptButton)
				{
					MessageNow++;
					Time.timeScale = 0.75f;
				}
			}
			if (MessageNow == 6)
			{
				GUI.Box(new Rect(Screen.width * 0.5f - 300, Screen.height * 0.5f + 150, 600, -300), string.Empty);
				GUI.Box(new Rect(Screen.width * 0.5f - 300, Screen.height * 0.5f + 150, 600, -300), string.Empty);
				GUI.Label(new Rect(Screen.width * 0.5f - 250, Screen.height * 0.5f - 150, 500, 200), "You can find four types of PowerUps during the race, Green and Red has instant effect on your speed, blue and yellow is changing obstacle behiavior for your G-Bike");
				Time.timeScale = 0;
				if (GUI.Button(new Rect(Screen.width * 0.5f - 160, Screen.height * 0.5f + 45, 320, 75), "ok"))
				{
					MessageNow++;
					Time.timeScale = 0.75f;
				}
				if (GV.AcceptButton)
				{
					MessageNow++;
					Time.timeScale = 0.75f;
				}
			}
			GUILayout.EndHorizontal();
			GUI.matrix = svMat;
		}
		if (GV.Lang == 2)
		{
			// Same matrix, layout and step handling as the Lang 1 block, using the Korean skin and
			// texts.
			GUI.skin = MySkin2;
			GUIscale.x = Screen.width / 800.05f;
			GUIscale.y = Screen.height / 480.05f;
			GUIscale.z = 1;
			Matrix4x4 svMat2 = GUI.matrix;
			GUItransform.x = (800 - Screen.width) * GUIscale.x * 0.5f;
			GUItransform.y = (480 - Screen.height) * GUIscale.y * 0.5f;
			GUItransform.z = 1;
			GUItransform.x = Mathf.Clamp(GUItransform.x, 0, 5000);
			GUItransform.y = Mathf.Clamp(GUItransform.y, 0, 5000);
			GUIscale.x = Mathf.Clamp(GUIscale.x, 0, 1);
			GUIscale.y = Mathf.Clamp(GUIscale.y, 0, 1);
			GUI.matrix = Matrix4x4.TRS(GUItransform, Quaternion.identity, GUIscale);
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			if (MessageNow == 0)
			{
				GUI.Box(new Rect(Screen.width * 0.5f - 300, Screen.height * 0.5f + 150, 600, -300), string.Empty);
				GUI.Box(new Rect(Screen.width * 0.5f - 300, Screen.height * 0.5f + 150, 600, -300), string.Empty);
				GUI.Label(new Rect(Screen.width * 0.5f - 250, Screen.height * 0.5f - 150, 500, 200), "G bike지도서에 오신것을 환영합니다. 레이스의 시작을 기다린후 스크린 아래에 있는 왼쪽 오른쪽 버튼을 사용해 g bike를 작동해 보세요.");
				Time.timeScale = 0;
				if (GUI.Button(new Rect(Screen.width * 0.5f - 160, Screen.height * 0.5f + 45, 320, 75), "확인"))
				{
					MessageNow++;
					Time.timeScale = 0.75f;
				}
				if (GV.AcceptButton)
				{
					MessageNow++;
					Time.timeScale = 0.75f;
				}
			}
			if (MessageNow == 2)
			{
				GUI.Box(new Rect(Screen.width * 0.5f - 300, Screen.height * 0.5f + 150, 600, -300), string.Empty);
				GUI.Box(new Rect(Screen.width * 0.5f - 300, Screen.height * 0.5f + 150, 600, -300), string.Empty);
				GUI.Label(new Rect(Screen.width * 0.5f - 250, Screen.height * 0.5f - 150, 500, 200), "당신의 g bike 주위에 색을 띈 원형은 당신의 최대 가속의 위한 이상적인 경로를 보여줄것입니다. 만약 당신이 녹색구역에 있다면 당신은 더 빨리 가속할수 있습니다.");
				Time.timeScale = 0;
				if (GUI.Button(new Rect(Screen.width * 0.5f - 160, Screen.height * 0.5f + 45, 320, 75), "확인"))
				{
					MessageNow++;
					Time.timeScale = 0.75f;
				}
				if (GV.AcceptButton)
				{
					MessageNow++;
					Time.timeScale = 0.75f;
				}
			}
			if (MessageNow == 4)
			{
				GUI.Box(new Rect(Screen.width * 0.5f - 300, Screen.height * 0.5f + 150, 600, -300), string.Empty);
				GUI.Box(new Rect(Screen.width * 0.5f - 300, Screen.height * 0.5f + 150, 600, -300), string.Empty);
				GUI.Label(new Rect(Screen.width * 0.5f - 250, Screen.height * 0.5f - 150, 500, 200), "장애물을 피하거나 장애물과의 충돌은 당신의 g bike 를 느려지게 할것이며 레이스를 마치기 위한 당신의 크레딧을 감소시킬것이다.");
				Time.timeScale = 0;
				if (GUI.Button(new Rect(Screen.width * 0.5f - 160, Screen.height * 0.5f + 45, 320, 75), "확인"))
				{
					MessageNow++;
					Time.timeScale = 0.75f;
				}
				if (GV.AcceptButton)
				{
					MessageNow++;
					Time.timeScale = 0.75f;
				}
			}
			if (MessageNow == 6)
			{
				GUI.Box(new Rect(Screen.width * 0.5f - 300, Screen.height * 0.5f + 150, 600, -300), string.Empty);
				GUI.Box(new Rect(Screen.width * 0.5f - 300, Screen.height * 0.5f + 150, 600, -300), string.Empty);
				GUI.Label(new Rect(Screen.width * 0.5f - 250, Screen.height * 0.5f - 150, 500, 200), "레이스 도중 당신은 파워향상을 위한 4가지 타입을 찾을수 있습니다. 초록과 빨강은 당신의 속도를 순간 향상시킬것이며 파랑과 노랑은 g bike의 오작동을 바꿔줄것입니다. ");
				Time.timeScale = 0;
				if (GUI.Button(new Rect(Screen.width * 0.5f - 160, Screen.height * 0.5f + 45, 320, 75), "확인"))
				{
					MessageNow++;
					Time.timeScale = 0.75f;
				}
				if (GV.AcceptButton)
				{
					MessageNow++;
					Time.timeScale = 0.75f;
				}
			}
			GUILayout.EndHorizontal();
			GUI.matrix = svMat2;
		}
	}
}
