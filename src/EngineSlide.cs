/*
 * Slides the object left 0.025 per frame while Show is set, up to 50 steps (1.25 units), and back
 * right while Show is cleared.
 */
using UnityEngine;

[System.Serializable]
public class EngineSlide : MonoBehaviour
{
	public bool Show;
	public int Distance;
	
	public void Update ()
	{
		if (Show == true && Distance < 50)
		{
			Distance ++;
			Vector3 pos = transform.localPosition;
			pos.x -= 0.025f;
			transform.localPosition = pos;
		}
		
		// Distance is an int, so this runs until it returns to 0.
		if (Show == false && Distance > 0.5f)
		{
			Distance --;
			Vector3 pos = transform.localPosition;
			pos.x += 0.025f;
			transform.localPosition = pos;
		}
	}
	
	public void ShowEngine()
	{
		Show = true;
	}
	
	public void HideEngine()
	{
		Show = false;
	}
}
