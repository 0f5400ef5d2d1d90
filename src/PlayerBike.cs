using System;
using UnityEngine;

/// <summary>
/// The player's bike (Bike1); the race counts its collisions and the power-ups it took.
/// </summary>
[Serializable]
public class PlayerBike : MonoBehaviour
{
	public int CollisionCount;
	public int PowerUps;
}
