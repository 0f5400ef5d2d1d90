using System;
using UnityEngine;

/// <summary>
/// Moves the single-player race list on to the next of its 18 races, stopping at the last, then
/// removes itself; ShowRaces adds a new one on every push of the stick to the right.
/// </summary>
[Serializable]
public class NextRace : MonoBehaviour
{
	public virtual void Start()
	{
		GlobalVariables GV = (GlobalVariables) GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
		GV.SelectedTrack = Mathf.Clamp(GV.SelectedTrack + 1, 1, 18);
		UnityEngine.Object.Destroy(this);
	}
}
