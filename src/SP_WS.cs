using System;

/// <summary>
/// Starts the second race of the Water track, from the single-player race list.
/// </summary>
[Serializable]
public class SP_WS : SinglePlayerRace
{
    public SP_WS()
    {
        Track = "Water";
    }
}
