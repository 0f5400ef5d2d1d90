/*
 * One frame after starting, writes button indexes 7 to 9 and selection 20 into the shared
 * GlobalVariables that ButtonScript reads. Each frame, it sets this object's local x from how far
 * the screen's width-to-height ratio is from 5:3.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class AFix_GameType : MonoBehaviour
{
	private float Swidth;
	private float Sheight;
	private float aspectIndex;
	private GlobalVariables GV;
	
	public virtual IEnumerator Start()
	{
		yield return null;
		this.GV = (GlobalVariables) GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
		this.GV.BTNArray = new int[]{7, 8, 9};
		this.GV.JoySelection = 20;
		this.GV.BTNlowindex = 7;
		this.GV.BTNmaxindex = 9;
		this.GV.BTNArray[0] = 7;
		this.GV.BTNArray[1] = 8;
		this.GV.BTNArray[2] = 9;
		yield break;
	}
	
	public virtual void Update()
	{
		this.Swidth = Screen.width * 0.01f;
		this.Sheight = Screen.height * 0.01f;
		this.aspectIndex = 1.666666f - this.Swidth / this.Sheight;
		// At 4:3 the aspectIndex is 0.333 and x is about -4.17. At 5:3 it is 0 and x is -2.
		float x = -2f - this.aspectIndex * 6.5f;
		Vector3 position = this.transform.localPosition;
		position.x = x;
		this.transform.localPosition = position;
	}
	
	public virtual void Main()
	{
	}
}
