using System;

/// <summary>
/// Turns particles on or off as the PartOn or PartOff button it is added to says.
/// </summary>
[Serializable]
public class Particles : SettingMarker
{
	public virtual void Start()
	{
		this.GV.Particles = this.Toggle(this.GV.Particles);
	}
}
