/*
 * Raises the object 0.025 per frame while Show is set, up to 15 steps (0.375 units), and lowers it
 * again while Show is cleared.
 */
using UnityEngine;

[System.Serializable]
public class GlassSlide : MonoBehaviour
{
	public bool Show;
	public int Distance;
	
	public void Update ()
	{
		if (Show == true && Distance < 15)
		{
			Distance ++;
			Vector3 pos = transform.localPosition;
			pos.y += 0.025f;
			transform.localPosition = pos;
		}
		
		// Distance is an int, so lowering stops once it is back to 0.
		if (Show == false && Distance > 0.5f)
		{
			Distance --;
			Vector3 pos = transform.localPosition;
			pos.y -= 0.025f;
			transform.localPosition = pos;
		}
	}
	
	public void ShowGlass()
	{
		Show = true;
	}
	
	public void HideGlass()
	{
		Show = false;
	}
}
