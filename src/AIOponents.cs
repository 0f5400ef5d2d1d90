using System;
using UnityEngine;

/// <summary>
/// On each computer-driven bike; AIPosition is how far it is along the track.
/// </summary>
[Serializable]
public class AIOponents : MonoBehaviour
{
	public float AIPosition;
}
