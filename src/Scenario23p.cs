public class Scenario23p : AbstractScenario
{
    public Scenario23p()
    {
        // A mini-game with no event list; the previous music keeps playing.
        scenatioType = Type.MiniGame;
        decorationsName = "Decorations17p";
        decorationMusic = "forest_1";
        keepPreviousMusic = true;
    }
}
