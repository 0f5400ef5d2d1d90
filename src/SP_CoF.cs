using System;

/// <summary>
/// Starts the third race of the Collos track, from the single-player race list.
/// </summary>
[Serializable]
public class SP_CoF : SinglePlayerRace
{
    public SP_CoF()
    {
        Track = "Collos";
    }
}
