using System;
using UnityEngine;

/// <summary>
/// What the 18 race starters of the single-player list (SP_CQ ... SP_CoF) share: each sets up a
/// single-player race on its own track, as GenerateTrack does for a generated one, and loads the
/// track's level. The race type is the starter's class name, which Statistics matches to store the
/// race's records.
/// </summary>
[Serializable]
public class SinglePlayerRace : MonoBehaviour
{
    // The track's level, set by each starter.
    public string Track;

    public virtual void Start()
    {
        Network.Disconnect();
        GlobalVariables GV = (GlobalVariables)(GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables"));
        GV.SinglePlayer = true;
        GV.Outside = true;
        GV.Reversed = false;
        GV.HardCoreMode = false;
        GV.LapCount = 4;
        GV.RaceType = GetType().Name;
        GV.Track = Track;
        GV.GreenOBSNumber = new Vector2[0];
        GV.RedOBSNumber = new Vector2[0];
        GV.BlueOBSNumber = new Vector2[0];
        GV.YellowOBSNumber = new Vector2[0];
        GV.RandomPUPs = true;
        Application.LoadLevel(GV.Track);
    }
}
