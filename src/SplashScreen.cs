/*
 * Shows a timed splash fading through a full-screen black overlay, then loads MainMenuLevel. Any
 * key press skips straight to that level.
 */
using UnityEngine;

[System.Serializable]
public class SplashScreen : MonoBehaviour
{
		private Texture SplashT;
		private Texture SplashT1;
		private float A;
		private float B;
		private bool Back;
		private bool Back2;
		
		private Texture BlackT;
		
		public void Start ()
		{
				// A sleep timeout of 0 keeps the screen from dimming.
				Screen.sleepTimeout = 0;
			
				SplashT = (Texture)Resources.Load ("Unchained");
				SplashT1 = (Texture)Resources.Load ("RalneBex_Logo");
			
				BlackT = (Texture)Resources.Load ("Black");
		}
		public void Update ()
		{
				if (Input.anyKeyDown)
				{
						Application.LoadLevel ("MainMenuLevel");
				}
				// A rises from 0 to 2 over about two seconds, then Back makes it fall. Once it is
				// below 0, about four seconds in, the menu loads.
				if (A < 2 && !Back)
				{
						A += 1 * Time.deltaTime;
				}
				if (A > 2)
						Back = true;
			
				if (Back == true)
						A -= 1 * Time.deltaTime;
			
				if (A < 0)
						Application.LoadLevel ("MainMenuLevel");
			
				if (B > 2)
						Back2 = true;
			
				if (Back2 == true)
						B -= 1 * Time.deltaTime;
		}
		
		public void OnGUI ()
		{
				if (A > 0)
				{
						// The 512-pixel square is centred but drawn 30 pixels above the middle.
						GUI.DrawTexture (new Rect (Screen.width * .5f - 256, Screen.height * .5f - 286, 512, 512), SplashT, ScaleMode.StretchToFill, false);
					
						// This colour applies to the black overlay drawn next. At A 0.5 its alpha
						// is 0.5, and from A 0.85 upward it stays at 0.15.
						GUI.color = new Color (1, 1, 1, Mathf.Clamp (1 - A, .15f, 1));
				}
				GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), BlackT, ScaleMode.StretchToFill, false);
		}
}
