/// <summary>
/// Mini-game scenario that sets only its type, decorations and music, and keeps the previous music.
/// </summary>
public class Scenario17p : AbstractScenario
{
    public Scenario17p()
    {
        scenatioType = Type.MiniGame;
        decorationsName = "Decorations15p";
        decorationMusic = "Sylvan Waltz(cut)";
        keepPreviousMusic = true;
    }
}
