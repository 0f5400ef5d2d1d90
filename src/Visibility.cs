using System;

/// <summary>
/// Sets the view distance from the Vis_ object it is added to.
/// </summary>
[Serializable]
public class Visibility : SettingMarker
{
	public virtual void Start()
	{
		this.GV.Visibility = this.Mark("VIS_Slider");
	}
}
