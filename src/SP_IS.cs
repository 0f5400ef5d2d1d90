using System;

/// <summary>
/// Starts the second race of the Ice track, from the single-player race list.
/// </summary>
[Serializable]
public class SP_IS : SinglePlayerRace
{
    public SP_IS()
    {
        Track = "Ice";
    }
}
