/*
 * Three components that each, on Start, recolor every material named exactly "BikeComplete-Plast
 * (Instance)" on all objects tagged BikeParts. Each then records the chosen color as 0 or 1
 * channel values in the shared GlobalVariables. BlueColor and GreenColor use pure blue and green;
 * RedColor applies white and stores 1, 1, 1.
 */
using System;
using UnityEngine;

[Serializable]
public class BlueColor : MonoBehaviour
{
	public GlobalVariables GlobalVariables;
	
	public virtual void Start()
	{
		GameObject[] parts = GameObject.FindGameObjectsWithTag("BikeParts");

		int partIndex = 0;
		for (int partCount = parts.Length; partIndex < partCount; partIndex++) {
			int materialIndex = 0;
			// Reading renderer.materials gives this renderer's own material instances, whose names
			// carry the " (Instance)" suffix that the comparison depends on.
			Material[] materials = parts[partIndex].renderer.materials;
			for (int materialCount = materials.Length; materialIndex < materialCount; materialIndex++) {
				if (materials[materialIndex].name == "BikeComplete-Plast (Instance)") {
					materials[materialIndex].color = Color.blue;
				}
			}
		}
		// GlobalGameVariables must already exist when this starts, because this lookup has no
		// one-frame wait.
		this.GlobalVariables = (GlobalVariables) GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
		this.GlobalVariables.ColorRed = 0;
		this.GlobalVariables.ColorGreen = 0;
		this.GlobalVariables.ColorBlue = 1;
	}
	
	public virtual void Main()
	{
	}
}

[Serializable]
public class GreenColor : MonoBehaviour
{
	public GlobalVariables GlobalVariables;
	
	public virtual void Start()
	{
		GameObject[] parts = GameObject.FindGameObjectsWithTag("BikeParts");

		int partIndex = 0;
		for (int partCount = parts.Length; partIndex < partCount; partIndex++) {
			int materialIndex = 0;
			// Each class repeats the same loop and differs only in the tint and stored channels,
			// so a change to the matched material name must be made in all three.
			Material[] materials = parts[partIndex].renderer.materials;
			for (int materialCount = materials.Length; materialIndex < materialCount; materialIndex++) {
				if (materials[materialIndex].name == "BikeComplete-Plast (Instance)") {
					materials[materialIndex].color = Color.green;
				}
			}
		}
		this.GlobalVariables = (GlobalVariables) GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
		this.GlobalVariables.ColorRed = 0;
		this.GlobalVariables.ColorGreen = 1;
		this.GlobalVariables.ColorBlue = 0;
	}
	
	public virtual void Main()
	{
	}
}

[Serializable]
public class RedColor : MonoBehaviour
{
	public GlobalVariables GlobalVariables;
	
	public virtual void Start()
	{
		GameObject[] parts = GameObject.FindGameObjectsWithTag("BikeParts");

		int partIndex = 0;
		for (int partCount = parts.Length; partIndex < partCount; partIndex++) {
			int materialIndex = 0;
			Material[] materials = parts[partIndex].renderer.materials;
			for (int materialCount = materials.Length; materialIndex < materialCount; materialIndex++) {
				if (materials[materialIndex].name == "BikeComplete-Plast (Instance)") {
					materials[materialIndex].color = Color.white;
				}
			}
		}
		this.GlobalVariables = (GlobalVariables) GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
		this.GlobalVariables.ColorRed = 1;
		this.GlobalVariables.ColorGreen = 1;
		this.GlobalVariables.ColorBlue = 1;
	}
	
	public virtual void Main()
	{
	}
}
