using System;

/// <summary>
/// Starts the third race of the Water track, from the single-player race list.
/// </summary>
[Serializable]
public class SP_WF : SinglePlayerRace
{
    public SP_WF()
    {
        Track = "Water";
    }
}
