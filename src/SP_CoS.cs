using System;

/// <summary>
/// Starts the second race of the Collos track, from the single-player race list.
/// </summary>
[Serializable]
public class SP_CoS : SinglePlayerRace
{
    public SP_CoS()
    {
        Track = "Collos";
    }
}
