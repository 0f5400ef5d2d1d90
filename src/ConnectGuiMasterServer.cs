using System;
using UnityEngine;

/// <summary>
/// The lobby that goes through a master server; where one is in the scene, ConnectGui stays
/// disabled so that only one lobby draws.
/// </summary>
[Serializable]
public class ConnectGuiMasterServer : MonoBehaviour
{
}
