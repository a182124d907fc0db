/// <summary>
/// Mini-game scenario that sets only its type, decorations and music, and keeps the previous music.
/// </summary>
public class Scenario05p : AbstractScenario
{
    public Scenario05p()
    {
        scenatioType = Type.MiniGame;
        decorationsName = "Decorations02p-2";
        decorationMusic = DECORATIONS_01_MUSIC;
        keepPreviousMusic = true;
    }
}
