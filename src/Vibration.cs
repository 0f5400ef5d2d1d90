using System;

/// <summary>
/// Sets the vibration strength from the Vib_ object it is added to.
/// </summary>
[Serializable]
public class Vibration : SettingMarker
{
	public virtual void Start()
	{
		this.GV.Vibrations = this.Mark("VIB_Slider");
	}
}
