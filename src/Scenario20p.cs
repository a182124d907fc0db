/// <summary>
/// Sets up a mini-game scene with its decorations, keeping the previous music playing.
/// </summary>
public class Scenario20p : AbstractScenario
{
    public Scenario20p()
    {
        scenatioType = Type.MiniGame;
        decorationsName = "Decorations16p";
        decorationMusic = "forest_1";
        keepPreviousMusic = true;
    }
}
