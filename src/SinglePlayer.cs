/*
 * Switches the menu to single-player on start. It opens the SingleRaces panel, aims the main
 * camera at ViewPoint_SinglePlayer, and pushes MainMenu and GameType 20 units back in local z.
 */
using UnityEngine;

[System.Serializable]
public class SinglePlayer : MonoBehaviour
{
		public MainCamera MainCamera;
		public GameObject MM;
		
		public void Start ()
		{
				ShowRaces SR = (ShowRaces)GameObject.Find ("SingleRaces").GetComponent ("ShowRaces");
				SR.enable = true;
			
				MainCamera = (MainCamera)Camera.main.GetComponent ("MainCamera");
				MainCamera.LookAtObj = GameObject.Find ("ViewPoint_SinglePlayer").transform;
			
				
				MM = GameObject.Find ("MainMenu");
				Vector3 pos = MM.transform.localPosition;
				pos.z = MM.transform.localPosition.z - 20;
				MM.transform.localPosition = pos;
				// Only GameType is null-checked, so MainMenu must exist for the code above to run.
				MM = GameObject.Find ("GameType");
				if (MM != null)
				{
						pos = MM.transform.localPosition;
						pos.z = MM.transform.localPosition.z - 20;
						MM.transform.localPosition = pos;
				}
				
				Debug.Log (gameObject.name);
		}
}
