using System;

/// <summary>
/// Turns the environment on or off as the EnvOn or EnvOff button it is added to says.
/// </summary>
[Serializable]
public class Environment : SettingMarker
{
	public virtual void Start()
	{
		this.GV.Environment = this.Toggle(this.GV.Environment);
	}
}
