using System;
using UnityEngine;

/// <summary>
/// Sits in front of the player's bike in a race; the bike's physics set its speed (100 to a km/h)
/// and its distance along the track, which SpeedMeter, ParticleLimiter and Statistics read.
/// </summary>
[Serializable]
public class FrontDetector : MonoBehaviour
{
	public float Speed;
	public float CurrentPosition;
}
