using System;

/// <summary>
/// Starts the second race of the Space track, from the single-player race list.
/// </summary>
[Serializable]
public class SP_SS : SinglePlayerRace
{
    public SP_SS()
    {
        Track = "Space";
    }
}
