using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh engine for each test: no objects, its own PlayerPrefs file, the trace kept in a string.</summary>
public abstract class EngineTest : IDisposable
{
    protected readonly StringWriter trace = new StringWriter();
    readonly string _prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");

    protected EngineTest()
    {
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", _prefs);
        Engine.Out = trace;
        Engine.Reset();
        UnityEngine.Random.InitState(7);
    }

    protected void Run(float seconds)
    {
        for (float t = 0; t < seconds; t += 0.02f) Engine.Step(0.02f);
    }

    public void Dispose()
    {
        Engine.Reset();
        File.Delete(_prefs);
    }
}
