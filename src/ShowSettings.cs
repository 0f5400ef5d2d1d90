/*
 * Waits eight frames, collapses the settings panel, then fetches GV. It marks each stored setting
 * by adding a component to the object named by a prefix plus that setting's value. Update then
 * animates the panel's y scale following enable, but only after that wait. It also places the
 * panel for the aspect ratio on every frame, including frames during the wait.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ShowSettings : MonoBehaviour
{
		public bool enable;
		private bool State;
		private float scaleY;
		public bool Started;
		
		private float Swidth;
		private float Sheight;
		private float aspectIndex;
		
		public GlobalVariables GV;
		
		public IEnumerator Start ()
		{
				yield return null;
				yield return null;
				yield return null;
				yield return null;
				yield return null;
				yield return null;
				yield return null;
				yield return null;
				transform.localScale = new Vector3 (1, 0, 1);
				// Started lets Update animate only after GV is assigned, because the opening
				// branch writes to GV.
				Started = true;
				
				// find GlobalGameVariables script
				GV = (GlobalVariables)GameObject.Find ("GlobalGameVariables").GetComponent ("GlobalVariables");
				
				string BString = null;
				
				// For example, a Visibility of 2 targets an object named "Vis_2". If no such
				// object exists, Find returns null.
				BString = "Vis_" + GV.Visibility;
				GameObject.Find (BString).AddComponent ("Visibility");
				
				BString = "Vib_" + GV.Vibrations;
				GameObject.Find (BString).AddComponent ("Vibration");
				
				BString = "Vol_" + GV.Volume;
				GameObject.Find (BString).AddComponent ("Volume");
				
				BString = "QUA_" + GV.Quality;
				GameObject.Find (BString).AddComponent ("Quality");
		}
		
		public void Update ()
		{
				if (Started == true)
				{
						if (enable == true && State == false)
						{
								// On every frame until scaleY passes 1, the button list is rebuilt
								// with entries 22 to 30, and selection is reset to 22.
								scaleY += 4 * Time.deltaTime;
								// change keylist for KRS setings
								GV.BTNArray = new int[9];
								GV.JoySelection = 22;
								GV.BTNlowindex = 22;
								GV.BTNmaxindex = 32;
								GV.BTNArray [0] = 22;
								GV.BTNArray [1] = 23;
								GV.BTNArray [2] = 24;
								GV.BTNArray [3] = 25;		
								GV.BTNArray [4] = 26;
								GV.BTNArray [5] = 27;
								GV.BTNArray [6] = 28;		
								GV.BTNArray [7] = 29;
								GV.BTNArray [8] = 30;
						}
			
						if (enable == false && State == true)
								scaleY -= 4 * Time.deltaTime;
			
						if (scaleY > 1)
								State = true;
			
						if (scaleY < 0.01f)
						{
								State = false;
								scaleY = 0;
						}
				
						transform.localScale = new Vector3 (1, scaleY, 1);
				}
				
				//update camera ratio
				Swidth = Screen.width * 0.01f;
				Sheight = Screen.height * 0.01f;
				aspectIndex = Mathf.Clamp (1.666666f - Swidth / Sheight, 0f, 10);
				
				// Uses the same aspect index as the races panel. At 4:3 z = 13.37267 - 1.95 =
				// 11.42267, and below x = -23.66877 - 2.18333 = -25.8521.
				float calcoffset = 13.37267f - aspectIndex * 5.85f;
				Vector3 pos = transform.position;
				pos.z = calcoffset;
				transform.position = pos;
				
				calcoffset = -23.66877f - aspectIndex * 6.55f;
				pos = transform.position;
				pos.x = calcoffset;
				transform.position = pos;
		}
}
