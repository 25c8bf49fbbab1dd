using System;
using System.IO;
using UnityEngine;
using Xunit;

public class BattleProbe : IClassFixture<Town>
{
    private readonly Town mTown;
    public BattleProbe(Town town) { mTown = town; }

    [Fact]
    public void Probe()
    {
        DHInstanceUtils.mCurrStageSelectedMode = DHInstanceUtils.InstanceMode.E_SINGLE_PLAY;
        DHInstanceUtils.EnterStage(930101);
        mTown.RunUntil(() => Application.loadedLevelName == "battle" && DHAppManager.m_isFinishLoading, 30);
        mTown.RunUntil(() => false, 5);
        Console.WriteLine("PROBE player active " + (DHMain.player != null && DHMain.player.activeInHierarchy) + " pos " + (DHMain.player != null ? DHMain.player.transform.position.ToString() : "-"));
        for (int i = 0; i < 10; i++)
        {
            DHMain.playerFunction.RunAttack(true);
            mTown.RunUntil(() => false, 1);
        }
        mTown.RunUntil(() => false, 3);
        File.WriteAllLines("/tmp/battle/probe.log", RunOutputLines());
    }

    private static string[] RunOutputLines()
    {
        var f = typeof(RunOutput).GetField("sLines", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
        var l = (System.Collections.Generic.List<string>)f.GetValue(null);
        lock (l) { return l.ToArray(); }
    }
}
