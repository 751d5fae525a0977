using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

// The game's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A Player run driven by a test: the same Game class, scene table and commands.</summary>
public sealed class Run : IDisposable
{
    readonly StringWriter mLog = new StringWriter();
    public readonly Game mGame;

    public Run(params string[] pArgs)
    {
        mGame = new Game(pArgs, mLog);
        // The first frame starts AgInit, so Ag holds this run's state, not the last one's.
        Host.Frame();
    }

    public string Log { get { lock (mLog) return mLog.ToString(); } }

    public Run Do(params string[] pLines)
    {
        foreach (string aLine in pLines)
            mGame.Do(aLine);
        return this;
    }

    /// <summary>Runs frames until the condition holds; fails after pSeconds of real time.</summary>
    public Run Until(Func<bool> pCondition, float pSeconds = 20)
    {
        DateTime aEnd = DateTime.Now.AddSeconds(pSeconds);
        while (!pCondition())
        {
            Assert.True(DateTime.Now < aEnd, "timed out; log tail:\n" + Tail());
            Host.Frame();
        }
        return this;
    }

    /// <summary>Runs until the named scene is loaded.</summary>
    public Run Reach(string pScene, float pSeconds = 30)
    {
        return Until(() => Application.loadedLevelName == pScene, pSeconds);
    }

    /// <summary>A new guest, as a user plays one: login screen, Guest, a touch to enter, Start.</summary>
    public static Run GuestInStartMenu(params string[] pArgs)
    {
        Run aRun = new Run(pArgs);
        aRun.Reach("menu").Do("tap Guest");
        aRun.Until(() => Ag.mgServerLoggedIn && Ag.net.IsNetworkIdle()).Do("touch");
        aRun.Until(() => Ag.mGameStartAlready && Ag.net.IsNetworkIdle() && Ag.mySelf.arrKicker.Count > 0);
        aRun.Do("wait 0.5", "tap Start").Reach("StartMenu");
        return aRun;
    }

    public string Tail()
    {
        string aLog = Log;
        return aLog.Length > 4000 ? aLog.Substring(aLog.Length - 4000) : aLog;
    }

    public void Dispose()
    {
        mGame.Quit();
    }
}
