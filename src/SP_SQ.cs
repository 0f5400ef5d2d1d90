using System;

/// <summary>
/// Starts the first race of the Space track, from the single-player race list.
/// </summary>
[Serializable]
public class SP_SQ : SinglePlayerRace
{
    public SP_SQ()
    {
        Track = "Space";
    }
}
