/*
 * Animates a race-selection panel's y scale open or closed following enable, and lowers G-Bikes as
 * the panel opens. Every frame it also places the panel for the screen's aspect ratio. While
 * enabled, horizontal input adds a NextRace or PrewRace component, and the accept button adds one
 * SP_ component picked by GV.SelectedTrack. Ready blocks accepting until one second after the
 * panel has fully opened.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ShowRaces : MonoBehaviour
{
		public bool enable;
		/// <summary>
		/// True once scaleY has passed 1 and false once it has shrunk below 0.01, so the grow and
		/// shrink steps each run only toward the other end.
		/// </summary>
		private bool State;
		private float scaleY;
		
		private GameObject G_Bikes;
		
		private float Swidth;
		private float Sheight;
		private float aspectIndex;
		
		public GlobalVariables GV;
		private bool Ready;
		
		public bool joymoved;
		
		public IEnumerator Start ()
		{
				transform.localScale = new Vector3 (1, 0, 1);
				 
				G_Bikes = GameObject.Find ("G-Bikes");
				
				// find GlobalGameVariables script
				yield return null;
				// The lookup runs one frame after Start begins, and Update dereferences GV only
				// while enable is set.
				GV = (GlobalVariables)GameObject.Find ("GlobalGameVariables").GetComponent ("GlobalVariables");
		}
		
		public void Update ()
		{
				if (enable == true && State == false)
				{
						scaleY += 4 * Time.deltaTime;
						// Clearing Ready on every opening frame means a track can only be accepted
						// after the panel has fully opened again.
						Ready = false;
				}
			
				if (enable == false && State == true)
						scaleY -= 4 * Time.deltaTime;
			
				if (scaleY > 1)
				{
						State = true;
						
						// Ready stays false for the whole one-second wait, so a new SetReady
						// starts on each of those frames, and the first to finish sets Ready.
						if (Ready == false)
								StartCoroutine (SetReady ());
				}
			
				if (scaleY < 0.01f)
				{
						State = false;
						// Snapping to exactly 0 leaves the panel fully collapsed and stops the
						// shrink step.
						scaleY = 0;
				}
				
				transform.localScale = new Vector3 (1, scaleY, 1);
			
				// Open (scaleY 1) puts G-Bikes at y -2.17. Closed (scaleY 0) puts it at y 1.83.
				G_Bikes.transform.position = new Vector3 (-13.17f, 1.83f - scaleY * 4, 14.75f);
				
				//update camera ratio
				
				Swidth = Screen.width * 0.01f;
				Sheight = Screen.height * 0.01f;
				// The 0.01 factors cancel, so this is 1.666666 minus width/height. At 4:3 it is
				// 0.333. At 16:9 it is negative and clamps to 0.
				aspectIndex = Mathf.Clamp (1.666666f - Swidth / Sheight, 0f, 10);
				
				// At 4:3 this gives z = 7.4375 - 2.95 = 4.4875. The next step gives x = -14.8334 -
				// 0.6167 = -15.45.
				float calcoffset = 7.437525f - aspectIndex * 8.85f;
				Vector3 pos = transform.position;
				pos.z = calcoffset;
				transform.position = pos;
				
				calcoffset = -14.8334f - aspectIndex * 1.85f;
				pos = transform.position;
				pos.x = calcoffset;
				transform.position = pos;
				
				// if enabled
				if (enable == true)
				{
						// selection
						
						if (Input.GetAxis ("Horizontal") > .5f && joymoved == false)
						{
								// NExt Race
								gameObject.AddComponent ("NextRace");
								// joymoved makes one push add one component, until the stick
								// returns inside the ±0.5 dead zone below.
								joymoved = true;
						}
						if (Input.GetAxis ("Horizontal") < -.5f && joymoved == false)
						{
								gameObject.AddComponent ("PrewRace");
								joymoved = true;
						}
						if (Input.GetAxis ("Horizontal") < .5f && Input.GetAxis ("Horizontal") > -.5f)
						{
								joymoved = false;
						}
						
						// selected
						if (GV.AcceptButton == true && GV.SelectedTrack <= GV.TrackUnlocked && Ready == true)
						{
								// Tracks 1 to 18 each map to one SP_ component. Any other value
								// passes the check but adds nothing.
								if (GV.SelectedTrack == 1)
										gameObject.AddComponent ("SP_CQ");
								if (GV.SelectedTrack == 2)
										gameObject.AddComponent ("SP_CS");
								if (GV.SelectedTrack == 3)
										gameObject.AddComponent ("SP_CF");
								if (GV.SelectedTrack == 4)
										gameObject.AddComponent ("SP_SQ");
								if (GV.SelectedTrack == 5)
										gameObject.AddComponent ("SP_SS");
								if (GV.SelectedTrack == 6)
										gameObject.AddComponent ("SP_SF");
								if (GV.SelectedTrack == 7)
										gameObject.AddComponent ("SP_WQ");
								if (GV.SelectedTrack == 8)
										gameObject.AddComponent ("SP_WS");
								if (GV.SelectedTrack == 9)
										gameObject.AddComponent ("SP_WF");
								if (GV.SelectedTrack == 10)
										gameObject.AddComponent ("SP_IQ");
								if (GV.SelectedTrack == 11)
										gameObject.AddComponent ("SP_IS");
								if (GV.SelectedTrack == 12)
										gameObject.AddComponent ("SP_IF");
								if (GV.SelectedTrack == 13)
										gameObject.AddComponent ("SP_JQ");
								if (GV.SelectedTrack == 14)
										gameObject.AddComponent ("SP_JS");
								if (GV.SelectedTrack == 15)
										gameObject.AddComponent ("SP_JF");
								if (GV.SelectedTrack == 16)
										gameObject.AddComponent ("SP_CoQ");
								if (GV.SelectedTrack == 17)
										gameObject.AddComponent ("SP_CoS");
								if (GV.SelectedTrack == 18)
										gameObject.AddComponent ("SP_CoF");
						}
				}
		}
		
		public IEnumerator SetReady ()
		{
				// Waits one second of scaled time before allowing a track to be accepted.
				yield return new WaitForSeconds (1);
				Ready = true;
		}
}
