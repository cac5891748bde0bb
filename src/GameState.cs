/// <summary>
/// Race phases: the bike moves and the track clock runs only while running.
/// </summary>
public enum GameState
{
    countdown,
    running,
    pause,
    raceEnd
}
