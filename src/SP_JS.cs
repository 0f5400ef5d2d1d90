using System;

/// <summary>
/// Starts the second race of the Jungle track, from the single-player race list.
/// </summary>
[Serializable]
public class SP_JS : SinglePlayerRace
{
    public SP_JS()
    {
        Track = "Jungle";
    }
}
