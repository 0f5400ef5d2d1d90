using System;
using UnityEngine;

/// <summary>
/// Holds the race track's curves; the track builder sets how far it is (Progress, 100 when done),
/// whether the curves are ready, and how many power-ups of each colour it placed.
/// </summary>
[Serializable]
public class CurveHolder : MonoBehaviour
{
	public bool CurvesReady;
	public int Progress;
	public int GreenP;
	public int RedP;
	public int BlueP;
	public int YellowP;
}
