using System;
using UnityEngine;

/// <summary>
/// Sets the volume from the Vol_ object it is added to, and the listener's volume with it, as
/// InitMainMenu does on load (80 gives 0.8).
/// </summary>
[Serializable]
public class Volume : SettingMarker
{
	public virtual void Start()
	{
		this.GV.Volume = this.Mark("VOL_Slider");
		AudioListener.volume = this.GV.Volume * 0.01f;
	}
}
