using System;

/// <summary>
/// Starts the third race of the Space track, from the single-player race list.
/// </summary>
[Serializable]
public class SP_SF : SinglePlayerRace
{
    public SP_SF()
    {
        Track = "Space";
    }
}
