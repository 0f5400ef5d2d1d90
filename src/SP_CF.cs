using System;

/// <summary>
/// Starts the third race of the City track, from the single-player race list.
/// </summary>
[Serializable]
public class SP_CF : SinglePlayerRace
{
    public SP_CF()
    {
        Track = "City";
    }
}
