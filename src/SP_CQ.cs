using System;

/// <summary>
/// Starts the first race of the City track, from the single-player race list.
/// </summary>
[Serializable]
public class SP_CQ : SinglePlayerRace
{
    public SP_CQ()
    {
        Track = "City";
    }
}
