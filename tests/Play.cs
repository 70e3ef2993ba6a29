using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the example's scene afresh with no saved values, then plays it through the
// example's commands; what the game prints is returned.
public abstract class Play : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();

    protected Play()
    {
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        UnityEngine.Random.InitState(1);
        GameScene.Start();
        Run("wait 0.02");
    }

    protected string Output(Action action)
    {
        int start = output.ToString().Length;
        action();
        return output.ToString().Substring(start);
    }

    protected string Run(params string[] lines) => Output(() => Array.ForEach(lines, Program.Run));

    public void Dispose() => Console.SetOut(console);
}
