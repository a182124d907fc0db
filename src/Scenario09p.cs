/// <summary>
/// Mini-game scenario that sets only its type, decorations and music, and keeps the previous music.
/// </summary>
public class Scenario09p : AbstractScenario
{
    public Scenario09p()
    {
        scenatioType = Type.MiniGame;
        decorationsName = "Decorations07p";
        decorationMusic = "baby_song";
        keepPreviousMusic = true;
    }
}
