/*
 * One frame after starting, registers button indexes 40 to 45 and selection 46 in the shared
 * GlobalVariables. Each frame, it pushes this object along local z on screens narrower than 5:3.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class AFix_SelectTrack : MonoBehaviour
{
	private float Swidth;
	private float Sheight;
	private float aspectIndex;
	private GlobalVariables GV;
	
	public virtual IEnumerator Start()
	{
		yield return null;
		this.GV = (GlobalVariables) GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
		this.GV.BTNArray = new int[]{40, 41, 42, 43, 44, 45};
		this.GV.JoySelection = 46;
		this.GV.BTNlowindex = 40;
		this.GV.BTNmaxindex = 45;
		this.GV.BTNArray[0] = 40;
		this.GV.BTNArray[1] = 41;
		this.GV.BTNArray[2] = 42;
		this.GV.BTNArray[3] = 43;
		this.GV.BTNArray[4] = 44;
		this.GV.BTNArray[5] = 45;
		yield break;
	}
	
	public virtual void Update()
	{
		this.Swidth = Screen.width * 0.01f;
		this.Sheight = Screen.height * 0.01f;
		this.aspectIndex = 1.666666f - this.Swidth / this.Sheight;
		// The clamp keeps z at 0 for ratios wider than 5:3, such as 16:9. At 4:3, 0.333 times 4.5
		// gives z of 1.5.
		float z = Mathf.Clamp(this.aspectIndex * 4.5f, 0.0f, 1000f);
		Vector3 position = this.transform.localPosition;
		position.z = z;
		this.transform.localPosition = position;
	}
	
	public virtual void Main()
	{
	}
}
