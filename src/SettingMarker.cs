using System;
using UnityEngine;

/// <summary>
/// What the settings components share. Each is added to the scene object that names the new value
/// (Vol_75, QUA_33) or state (PartOn, PartOff), stores it in GV and removes itself, since it is
/// added again on each use.
/// </summary>
[Serializable]
public class SettingMarker : MonoBehaviour
{
	protected GlobalVariables GV;
	
	public virtual void Awake()
	{
		this.GV = (GlobalVariables) GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
	}
	
	/// <summary>
	/// Gives the value in this object's name (Vol_75 gives 75) and moves the setting's slider onto
	/// this object as InitSettings places it: x and z in world space, y in local space.
	/// </summary>
	protected int Mark(string sliderName)
	{
		Transform slider = GameObject.Find(sliderName).transform;
		Vector3 position = slider.position;
		position.x = this.transform.position.x;
		slider.position = position;
		Vector3 localPosition = slider.localPosition;
		localPosition.y = this.transform.localPosition.y;
		slider.localPosition = localPosition;
		position = slider.position;
		position.z = this.transform.position.z;
		slider.position = position;
		UnityEngine.Object.Destroy(this);
		return int.Parse(this.name.Substring(this.name.IndexOf('_') + 1));
	}
	
	/// <summary>
	/// Gives the state that this On or Off button names; where that changes the setting, the
	/// materials of the pair are swapped as InitSettings does.
	/// </summary>
	protected bool Toggle(bool current)
	{
		bool state = this.name.EndsWith("On");
		if (state != current)
		{
			string pair = this.name.Substring(0, this.name.Length - (state ? 2 : 3));
			Renderer onButton = GameObject.Find(pair + "On").renderer;
			Renderer offButton = GameObject.Find(pair + "Off").renderer;
			Material offMaterial = offButton.material;
			offButton.material = onButton.material;
			onButton.material = offMaterial;
		}
		UnityEngine.Object.Destroy(this);
		return state;
	}
}
