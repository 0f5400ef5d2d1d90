using System;

/// <summary>
/// Starts the second race of the City track, from the single-player race list.
/// </summary>
[Serializable]
public class SP_CS : SinglePlayerRace
{
    public SP_CS()
    {
        Track = "City";
    }
}
