using System;

/// <summary>
/// Starts the first race of the Ice track, from the single-player race list.
/// </summary>
[Serializable]
public class SP_IQ : SinglePlayerRace
{
    public SP_IQ()
    {
        Track = "Ice";
    }
}
