/*
 * One frame after starting, sets selection 22 and button indexes 10 to 21 in the shared
 * GlobalVariables. Each frame, it sets local x from how far the screen ratio is from 5:3.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class AFix_Tuning : MonoBehaviour
{
	private float Swidth;
	private float Sheight;
	private float aspectIndex;
	public GlobalVariables GV;
	
	public virtual IEnumerator Start()
	{
		yield return null;
		this.GV = (GlobalVariables) GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
		this.GV.JoySelection = 22;
		this.GV.BTNArray = new int[]{10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21};
		this.GV.BTNlowindex = 10;
		this.GV.BTNmaxindex = 21;
		this.GV.BTNArray[0] = 10;
		this.GV.BTNArray[1] = 11;
		this.GV.BTNArray[2] = 12;
		this.GV.BTNArray[3] = 13;
		this.GV.BTNArray[4] = 14;
		this.GV.BTNArray[5] = 15;
		this.GV.BTNArray[6] = 16;
		this.GV.BTNArray[7] = 17;
		this.GV.BTNArray[8] = 18;
		this.GV.BTNArray[9] = 19;
		this.GV.BTNArray[10] = 20;
		this.GV.BTNArray[11] = 21;
		yield break;
	}
	
	public virtual void Update()
	{
		this.Swidth = Screen.width * 0.01f;
		this.Sheight = Screen.height * 0.01f;
		// Scaling width and height by 0.01 leaves their ratio unchanged, so aspectIndex depends
		// only on the aspect.
		this.aspectIndex = 1.666666f - this.Swidth / this.Sheight;
		// At 4:3, x = -0.5 - 0.4 = -0.9. At 16:9 the aspectIndex is about -0.111 and x is about
		// -0.37.
		float x = -0.5f - this.aspectIndex * 1.2f;
		Vector3 position = this.transform.localPosition;
		position.x = x;
		this.transform.localPosition = position;
	}
	
	public virtual void Main()
	{
	}
}
