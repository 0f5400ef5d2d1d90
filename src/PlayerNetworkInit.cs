using System;
using UnityEngine;

/// <summary>
/// On each player's bike in a multiplayer race; Dist is how far that bike is along the track.
/// </summary>
[Serializable]
public class PlayerNetworkInit : MonoBehaviour
{
	public float Dist;
}
