using System;

/// <summary>
/// Starts the first race of the Jungle track, from the single-player race list.
/// </summary>
[Serializable]
public class SP_JQ : SinglePlayerRace
{
    public SP_JQ()
    {
        Track = "Jungle";
    }
}
