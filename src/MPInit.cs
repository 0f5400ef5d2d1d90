using System;
using UnityEngine;

/// <summary>
/// Starts the race on the MultiplayerInit object; it stays disabled until MenuCamera enables it
/// once the player starts.
/// </summary>
[Serializable]
public class MPInit : MonoBehaviour
{
}
