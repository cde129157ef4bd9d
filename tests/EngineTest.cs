using System;
using System.IO;
using UnityEngine;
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

    public void Dispose()
    {
        Console.SetOut(console);
    }
}
