/*
 * Each frame, sets local x from how far the screen's width-to-height ratio falls short of 5:3.
 */
using System;
using UnityEngine;

[Serializable]
public class AFix_Graph : MonoBehaviour
{
	private float Swidth;
	private float Sheight;
	private float aspectIndex;
	
	public virtual void Update()
	{
		this.Swidth = Screen.width * 0.01f;
		this.Sheight = Screen.height * 0.01f;
		this.aspectIndex = 1.666666f - this.Swidth / this.Sheight;
		// At 4:3 this is -1.761 + 0.217, about -1.545.
		float x = -1.761347f + this.aspectIndex * 0.65f;
		Vector3 position = this.transform.localPosition;
		position.x = x;
		this.transform.localPosition = position;
	}
	
	public virtual void Main()
	{
	}
}
