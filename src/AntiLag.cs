using System;
using UnityEngine;

/// <summary>
/// Smooths the other players' bikes on the NetworkAntiLag object; Statistics enables it in a
/// multiplayer race once every player has joined.
/// </summary>
[Serializable]
public class AntiLag : MonoBehaviour
{
}
