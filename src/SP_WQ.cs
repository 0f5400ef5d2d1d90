using System;

/// <summary>
/// Starts the first race of the Water track, from the single-player race list.
/// </summary>
[Serializable]
public class SP_WQ : SinglePlayerRace
{
    public SP_WQ()
    {
        Track = "Water";
    }
}
