using System;
using UnityEngine;

/// <summary>
/// Moves the single-player race list back to the previous of its 18 races, stopping at the first,
/// then removes itself; ShowRaces adds a new one on every push of the stick to the left.
/// </summary>
[Serializable]
public class PrewRace : MonoBehaviour
{
	public virtual void Start()
	{
		GlobalVariables GV = (GlobalVariables) GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
		GV.SelectedTrack = Mathf.Clamp(GV.SelectedTrack - 1, 1, 18);
		UnityEngine.Object.Destroy(this);
	}
}
