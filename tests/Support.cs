using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh engine for each test: no objects, its own PlayerPrefs file, the trace kept in a string. The game
/// runs on the example host's scenes and frames; no test may leave an error line in the trace.
/// </summary>
public abstract class EngineTest : IDisposable
{
    protected readonly StringWriter trace = new StringWriter();
    readonly string _prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");

    protected EngineTest()
    {
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", _prefs);
        Engine.Out = trace;
        Engine.Reset();
        // The connection check goes to this machine only: nothing listens there unless a test serves the page.
        System.Net.WebRequest.DefaultWebProxy = new System.Net.WebProxy("http://127.0.0.1:9");
        UnityEngine.Random.InitState(7);
    }

    protected string Trace { get { return trace.ToString(); } }

    protected static GameController Game { get { return GameController.instance; } }

    protected static void Wait(float seconds) { Program.Wait(seconds); }

    protected static GameObject Find(string name, int index = 1)
    {
        GameObject found = Engine.FindActive(name, index);
        Assert.True(found != null, "no active " + name);
        return found;
    }

    protected static void Click(string name, int index = 1)
    {
        Engine.Click(Find(name, index));
        Engine.Step(Program.FRAME);
    }

    /// <summary>Game time of the first trace line that matches, at or after the given time.</summary>
    protected float TimeOf(string pattern, float after = 0f)
    {
        foreach (Match m in Regex.Matches(Trace, @"^\[([\d.]+)\] (.*)$", RegexOptions.Multiline))
        {
            float t = float.Parse(m.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
            if (t >= after && Regex.IsMatch(m.Groups[2].Value, pattern)) return t;
        }
        throw new Xunit.Sdk.XunitException("no trace line " + pattern);
    }

    protected int Count(string pattern) { return Regex.Matches(Trace, pattern).Count; }

    /// <summary>A restart of the game: the objects go, the saved PlayerPrefs file stays.</summary>
    protected static void Restart()
    {
        Engine.Quit();
        Engine.Reset();
        StartTitle();
    }

    protected static void StartTitle()
    {
        Scenes.Register();
        SceneManager.LoadSceneAsync(Scenes.TITLE);
        Engine.Step(Program.FRAME);
    }

    /// <summary>From the title into the game scene, with chapter 1 just started; onTitle runs once the title is up.</summary>
    protected static void StartGame(Action onTitle = null)
    {
        StartTitle();
        onTitle?.Invoke();
        Wait(2f);
        Click("Play");
        Wait(8f);
    }

    protected static bool IsMiniGame { get { return Game.decorationController.currentDecoration.GetComponent<AbstractPuzzle>() != null; } }

    /// <summary>Next until that chapter has started, skipping the mini-games on the way.</summary>
    protected static void GoToChapter(int chapter)
    {
        while (Game.chapterNum < chapter)
        {
            Click("NextChapterBtn");
            if (IsMiniGame)
            {
                Wait(1f);
                Click("Skip");
            }
            Wait(4f);
        }
    }

    public void Dispose()
    {
        Engine.Reset();
        File.Delete(_prefs);
        Assert.DoesNotMatch(@"\] error ", Trace);
    }
}
