using System;
using UnityEngine;

/// <summary>
/// Brings the bike shown in the garage in line with GV: paints the stored colour on the
/// "BikeComplete-Plast (Instance)" materials of every BikeParts object, as the paint scripts in
/// Colors.cs do, then removes itself, since the part selectors and the menu add it again on each
/// use.
/// </summary>
[Serializable]
public class UpdateBike : MonoBehaviour
{
	public virtual void Start()
	{
		GlobalVariables GV = (GlobalVariables) GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
		Color color = new Color(GV.ColorRed, GV.ColorGreen, GV.ColorBlue);
		GameObject[] parts = GameObject.FindGameObjectsWithTag("BikeParts");
		for (int partIndex = 0; partIndex < parts.Length; partIndex++) {
			Material[] materials = parts[partIndex].renderer.materials;
			for (int materialIndex = 0; materialIndex < materials.Length; materialIndex++) {
				if (materials[materialIndex].name == "BikeComplete-Plast (Instance)") {
					materials[materialIndex].color = color;
				}
			}
		}
		UnityEngine.Object.Destroy(this);
	}
}
