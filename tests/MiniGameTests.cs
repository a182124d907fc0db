/*
 * Drives the three mini-game chapters through the EngineTest helpers. Each test starts the game,
 * steps to a mini-game chapter with GoToChapter, and clicks objects by name. It then checks
 * component state and the text trace the engine writes. As the tests reach them, chapter 2 holds
 * the item search, chapter 5 the spot-the-difference and chapter 9 the memory cards. Time only
 * moves through Wait, so each assertion sits either after the wait that lets an effect finish or
 * before the wait that would let it happen.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>J7 to J10: the three mini-games, the skip window and the speech buttons.</summary>
public class MiniGameTests : EngineTest
{
    /// <summary>
    /// Reads the word the search puzzle asks for from the Text child of its GUI object. Find
    /// asserts that object is active, so reading this outside that chapter fails the test.
    /// </summary>
    static string CurrentWord { get { return Find("Decorations02p-1_Gui").transform.Find("Text").GetComponent<Text>().text; } }

    [Fact]
    public void J7_SearchNamesOneItemAtATimeInShuffledOrderAndFindingAllWins()
    {
        StartGame();
        GoToChapter(2);
        var puzzle = Find("Decorations02p-1").GetComponent<PuzzleSearchItems>();
        string[] order = puzzle.searchItems.Select(i => i.name).ToArray();
        // Comparing the live item order with the scene's registered list checks that the puzzle
        // shuffled it. Random.InitState(7) in EngineTest makes that shuffle the same on every run.
        Assert.NotEqual(Scenes.SearchItems["Decorations02p-1"], order);
        foreach (string item in order)
        {
            Assert.Equal(item, CurrentWord);
            // Picks another item that is still active and not the one asked for. Clicking it must
            // leave it active, so a wrong find is ignored. On the last item no other is active and
            // the wrong click is skipped.
            string other = order.FirstOrDefault(o => o != item && Find(o).GetComponent<SearchedItem>().isActive);
            if (other != null)
            {
                Click(other);
                Assert.True(Find(other).GetComponent<SearchedItem>().isActive);
            }
            Click(item);
            // Only the last 400 characters are searched, so the sound matched is the one this
            // click caused, not an earlier item's.
            Assert.Contains("sound FindObject at", Trace.Substring(Trace.Length - 400));
            Wait(1f);
        }
        Assert.True(puzzle.IsPuzzleFinished());
        // One particle emit per find, five in the whole trace.
        Assert.Equal(5, Count("particles FindParticles\\(Clone\\) emit"));
        // The win panel and the Next button come only after a delay, hence the 4.5 second wait.
        Wait(4.5f);
        Assert.Contains("anim PuzzleWinPanel ShowPanel", Trace);
        Assert.Contains("anim NextChapterBtn NextBtn", Trace);
    }

    [Fact]
    public void J8_MemoryPairsStayUpGreyAndAMismatchTurnsBackAfterSevenTenths()
    {
        StartGame();
        GoToChapter(9);
        const string CARD = "Card07p(Clone)";
        // Find takes a 1-based index, so the ten clones are read as 1 to 10. The loop below treats
        // ids 0 to 4 as the five images, each held by two cards.
        int[] ids = Enumerable.Range(1, 10).Select(i => Find(CARD, i).GetComponent<MemoryCard>()._id).ToArray();
        // mismatch is the first card whose image differs from card 0, so clicking card 0 and then
        // it makes a wrong pair.
        int first = 0, mismatch = ids.ToList().FindIndex(id => id != ids[0]);
        Click(CARD, first + 1);
        Click(CARD, mismatch + 1);
        // This third click, on card 0's real partner, comes while the wrong pair is still showing.
        // The checks after it time the flip back: still face up at 0.6 seconds, face down by 0.8.
        Click(CARD, ids.ToList().FindIndex(1, id => id == ids[0]) + 1);
        Assert.False(Find(CARD, first + 1).transform.Find("card_back").gameObject.activeSelf);
        Wait(0.6f);
        Assert.False(Find(CARD, mismatch + 1).transform.Find("card_back").gameObject.activeSelf);
        Wait(0.2f);
        Assert.True(Find(CARD, first + 1).transform.Find("card_back").gameObject.activeSelf);
        Assert.True(Find(CARD, mismatch + 1).transform.Find("card_back").gameObject.activeSelf);

        // Each pass clicks both cards of one image. The matched pair stays face up and its image
        // is tinted to a red channel of 0.5.
        for (int image = 0; image < 5; image++)
        {
            foreach (int i in Enumerable.Range(0, 10).Where(i => ids[i] == image)) Click(CARD, i + 1);
            Wait(0.2f);
            int card = ids.ToList().IndexOf(image) + 1;
            Assert.False(Find(CARD, card).transform.Find("card_back").gameObject.activeSelf);
            Assert.Equal(0.5f, Find(CARD, card).GetComponent<MemoryCard>().cardImage.color.r);
        }
        Assert.True(Find("Decorations07p").GetComponent<PuzzleMemoryCards>().IsPuzzleFinished());
        Wait(5f);
        Assert.Contains("anim PuzzleWinPanel ShowPanel", Trace);
    }

    [Fact]
    public void J9_EitherSpotOfAPairMarksBothAndLightsTheNextStar()
    {
        StartGame();
        GoToChapter(5);
        // Clicking the right spot of pair 2 marks its left twin found, disables that twin's
        // collider and plays its find animation.
        Click("Spot2R");
        Assert.True(Find("Spot2L").GetComponent<TouchResponse>().itemWasFound);
        Assert.False(Find("Spot2L").GetComponent<Collider2D>().enabled);
        Assert.Equal("FindSpotAnim", Engine.StateOf(Find("Spot2L").GetComponentInChildren<Animator>()));
        // A click on the already found twin must not light a second star; the count stays 1.
        Click("Spot2L");
        Assert.Equal(1, Count("anim SpotDiffGuiStar\\(Clone\\) Activate"));
        // The remaining four pairs bring the stars to five, one per pair.
        foreach (int k in new[] { 1, 3, 4, 5 }) Click("Spot" + k + "L");
        Assert.Equal(5, Count("anim SpotDiffGuiStar\\(Clone\\) Activate"));
        Wait(5f);
        Assert.Contains("anim PuzzleWinPanel ShowPanel", Trace);
    }

    [Fact]
    public async Task J9_WithOneClipInThePraiseFolderEachFindIsStillPraised()
    {
        // LoadAll serves no null asset, so the praise folder holds one clip.
        StartGame(() => Engine.RegisterAsset("Speech/good_boy/clever", null));
        GoToChapter(5);
        // The finds run on a worker task raced against ten seconds, so a praise that never ends
        // fails the test instead of hanging it.
        var finds = Task.Run(() => { Click("Spot1L"); Click("Spot2L"); });
        Assert.True(await Task.WhenAny(finds, Task.Delay(TimeSpan.FromSeconds(10))) == finds, "the second praise never ends");
        Assert.Equal(2, Count("once well_done"));
    }

    [Fact]
    public void J10_LeavingAnUnfinishedMiniGameAsksAndTheSpeechButtonsSpeak()
    {
        StartGame();
        GoToChapter(2);
        // Word speaks the word currently asked for, and Task plays the puzzle's task speech.
        Click("Word");
        Assert.Contains("sound " + CurrentWord + " play", Trace);
        Click("Task");
        Assert.Contains("sound TaskSpeech play", Trace);
        // A puzzle with no task speech says nothing.
        Game.puzzleScript.taskSpeech = null;
        Click("Task");
        Assert.DoesNotContain("] error ", Trace);

        // Next during an unfinished mini-game stops the puzzle and opens a window. Stay closes the
        // window and resumes the puzzle on the same chapter.
        Click("NextChapterBtn");
        Wait(1f);
        Assert.False(Game.puzzleScript.puzzleRunning);
        Assert.True(WindowsController.instance.HasActiveWindows());
        Click("Stay");
        Wait(1f);
        Assert.True(Game.puzzleScript.puzzleRunning);
        Assert.False(WindowsController.instance.HasActiveWindows());
        Assert.Equal(2, Game.chapterNum);

        // Skip in the same window moves on to chapter 3 and leaves its Next button usable.
        Click("NextChapterBtn");
        Wait(1f);
        Click("Skip");
        Wait(4f);
        Assert.Equal(3, Game.chapterNum);
        Assert.True(Find("NextChapterBtn").GetComponent<Button>().interactable);
    }
}
