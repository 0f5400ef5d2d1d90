using System;

/// <summary>
/// Starts the third race of the Ice track, from the single-player race list.
/// </summary>
[Serializable]
public class SP_IF : SinglePlayerRace
{
    public SP_IF()
    {
        Track = "Ice";
    }
}
