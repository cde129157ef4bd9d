using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The engine's state is static: each test starts from a fresh player and reads what it printed.
/// </summary>
public abstract class EngineTest : IDisposable
{
    private readonly TextWriter console = Console.Out;
    private readonly StringWriter output = new StringWriter();

    protected EngineTest()
    {
        EngineLoop.Reset();
        Console.SetOut(output);
    }

    protected string Output => output.ToString();

    /// <summary>
    /// Runs the example's typed commands, one a line.
    /// </summary>
    protected static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Host.Run(command);
        }
    }

    protected static GameObject Find(string path) => GameObject.Find(path);

    protected static Text TextAt(string path) => Find(path).GetComponent<Text>();

    /// <summary>
    /// Starts the example and loads a level through its builders, then runs its first frame.
    /// </summary>
    protected static void Level(int level)
    {
        Host.Start(1280);
        Application.LoadLevel("level" + level);
        EngineLoop.Frame();
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }
}
