using System;
using UnityEngine;

/// <summary>
/// Sets the quality from the QUA_ object it is added to (1, 33, 66 or 100), and the quality
/// settings with it, as InitMainMenu does on load: smaller textures below 66, a per-pixel light
/// only at 100.
/// </summary>
[Serializable]
public class Quality : SettingMarker
{
	public virtual void Start()
	{
		this.GV.Quality = this.Mark("QUA_Slider");
		QualitySettings.masterTextureLimit = this.GV.Quality == 1 ? 2 : (this.GV.Quality == 33 ? 1 : 0);
		QualitySettings.pixelLightCount = this.GV.Quality == 100 ? 1 : 0;
	}
}
