using System;

/// <summary>
/// Starts the third race of the Jungle track, from the single-player race list.
/// </summary>
[Serializable]
public class SP_JF : SinglePlayerRace
{
    public SP_JF()
    {
        Track = "Jungle";
    }
}
