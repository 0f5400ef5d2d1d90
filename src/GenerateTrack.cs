/*
 * Drops any network connection and sets GlobalVariables to a single-player, four-lap, forward,
 * non-hardcore race of type Generate with random PUPs, then loads the GenerateTrack scene.
 */
using System;
using UnityEngine;

[Serializable]
public class GenerateTrack : MonoBehaviour
{
    public virtual void Start()
    {
        Network.Disconnect();
        GlobalVariables GV = (GlobalVariables)(GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables"));
        GV.SinglePlayer = true;
        GV.Outside = true;
        GV.Reversed = false;
        GV.HardCoreMode = false;
        GV.LapCount = 4;
        GV.RaceType = "Generate";
        // Zero-length arrays replace whatever the four OBSNumber arrays held before.
        GV.GreenOBSNumber = new Vector2[0];
        GV.RedOBSNumber = new Vector2[0];
        GV.BlueOBSNumber = new Vector2[0];
        GV.YellowOBSNumber = new Vector2[0];
        GV.RandomPUPs = true;
        Application.LoadLevel("GenerateTrack");
    }

    public virtual void Main()
    {
    }
}
