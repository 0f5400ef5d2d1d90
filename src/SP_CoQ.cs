using System;

/// <summary>
/// Starts the first race of the Collos track, from the single-player race list.
/// </summary>
[Serializable]
public class SP_CoQ : SinglePlayerRace
{
    public SP_CoQ()
    {
        Track = "Collos";
    }
}
