using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;
public class ScratchTests
{
    private readonly ITestOutputHelper mOut;
    public ScratchTests(ITestOutputHelper o) { mOut = o; }
    [Fact]
    public void Scratch()
    {
        using (Town t = new Town())
        {
            t.RunUntil(() => false, 2);
            var p = DHMain.playerFunction;
            mOut.WriteLine("task=" + (DHTaskManager.mainTask == null ? "null" : DHTaskManager.mainTask.id + " type " + DHTaskManager.mainTask.type + " scene " + DHTaskManager.mainTask.targetScene));
            mOut.WriteLine("scene=" + DHMain.m_currentSceneInfo.sceneId + " npc1=" + (DHNpcManager.getNPC(1) == null ? "null" : DHNpcManager.getNPC(1).transform.position.ToString()));
            mOut.WriteLine("panel=" + (DHTaskPanel.Self == null ? "null" : DHTaskPanel.Self.m_mainTask.text + "/" + DHTaskPanel.Self.m_mainTaskDes.text));
            mOut.WriteLine("player at " + p.transform.position + " move " + p.MoveType + " canMove " + p.canMove());
            var s = t.Play("press \"UI Root/MainPanel/MainUI/CommonUI/TaskPanel/TaskGoBtn\"", "wait 3");
            Func<string, object> F = n => { var fi = typeof(DHCharacter).GetField(n, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance); return fi == null ? "nofield" : fi.GetValue(p); };
            mOut.WriteLine("speed=" + p.Speed + " ps=" + F("m_processedSpeed") + " end=" + F("m_endPosition") + " enabled=" + p.enabled + " active=" + p.gameObject.activeInHierarchy + " state=" + p.state);
            mOut.WriteLine("fail=" + s.Failure + " navi=" + p.IsTaskNavi + " at " + p.transform.position + " move " + p.MoveType);
            mOut.WriteLine("dialog=" + (DHDialogPanel.Self == null ? "null" : DHDialogPanel.isShow + " " + DHDialogPanel.Self.m_speech.text + " / " + DHDialogPanel.Self.m_name.text));
            var s2 = t.Play("press \"UI Root/MainPanel/DialogPanel(Clone)/Next\"", "wait 1", "press \"UI Root/MainPanel/DialogPanel(Clone)/Next\"", "wait 1");
            mOut.WriteLine("fail2=" + s2.Failure + " dialog=" + (DHDialogPanel.Self == null ? "null" : DHDialogPanel.isShow + " " + DHDialogPanel.Self.m_speech.text));
            var s3 = t.Play("press \"UI Root/MainPanel/DialogPanel(Clone)/Next\"", "wait 1");
            mOut.WriteLine("fail3=" + s3.Failure + " dialog=" + (DHDialogPanel.Self == null ? "null" : DHDialogPanel.isShow + " " + DHDialogPanel.Self.m_speech.text) + " task=" + DHTaskManager.mainTask.id + " panel=" + DHTaskPanel.Self.m_mainTask.text);
            var s4 = t.Play("press \"UI Root/MainPanel/MainUI/CommonUI/TaskPanel/TaskGoBtn\"", "until INIT_SCENE scene 940300", "wait 2");
            mOut.WriteLine("fail4=" + s4.Failure + " scene=" + DHMain.m_currentSceneInfo.sceneId + " loaded=" + Application.loadedLevelName + " finish=" + DHAppManager.m_isFinishLoading + " player at " + DHMain.playerFunction.transform.position);
            var s5 = t.Play("press \"UI Root/MainPanel/MainUI/CommonUI/TaskPanel/TaskGoBtn\"", "wait 4");
            mOut.WriteLine("fail5=" + s5.Failure + " dialog=" + (DHDialogPanel.Self == null ? "null" : DHDialogPanel.isShow + " " + DHDialogPanel.Self.m_speech.text) + " at " + DHMain.playerFunction.transform.position);
            var f = typeof(RunOutput).GetField("sLines", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            var lines = (System.Collections.Generic.List<string>)f.GetValue(null);
            mOut.WriteLine(string.Join("\n", lines.Where(l => l.Contains("Exception in") || l.Contains("TASK") || l.Contains("PORTAL") || l.Contains("SCENE") || l.Contains("[player]") || l.Contains("[start]")).Take(30)));
        }
    }
}
