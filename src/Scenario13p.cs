/// <summary>
/// Mini-game scenario that sets only its type, decorations and music, and keeps the previous music.
/// </summary>
public class Scenario13p : AbstractScenario
{
    public Scenario13p()
    {
        scenatioType = Type.MiniGame;
        decorationsName = "Decorations11p";
        decorationMusic = "Sylvan Waltz(cut)";
        keepPreviousMusic = true;
    }
}
