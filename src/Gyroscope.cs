using System;

/// <summary>
/// Turns gyroscope steering on or off as the GyrOn or GyrOff button it is added to says.
/// </summary>
[Serializable]
public class Gyroscope : SettingMarker
{
	public virtual void Start()
	{
		this.GV.Gyro = this.Toggle(this.GV.Gyro);
	}
}
