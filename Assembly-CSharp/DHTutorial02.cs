/*
 * Plays the battle helper dialogs: first the player's own line, then, two seconds after that
 * dialog reports it is finished, a dialog in which the player and a helper NPC speak, after which
 * the step ends at once.
 */
using Cmd;
using System.Collections.Generic;

public class DHTutorial02 : DHTutorialBase
{
    private void Start()
    {
        base.Start();
    }

    public override void begin()
    {
        base.begin();
        Messenger.AddListener("DelegateDialogFinished", new Callback(this.delegateDialogPanel));
        List<Talk> talks = new List<Talk>();
        Talk item = new Talk
        {
            cid = DHMain.playerFunction.cid,
            name = DHMain.playerFunction.characterName,
            msg = Localization.instance.Get("Task_Tutorial_Battle_Helper_Dialog_00")
        };
        talks.Add(item);
        DHDialogPanel.openTaskDialog(talks, false);
    }

    /// <summary>
    /// Removing the listener first keeps later finish messages from scheduling the NPC dialog
    /// again. Invoke finds showNpcComeDialog by name, so renaming that method breaks this delay.
    /// </summary>
    private void delegateDialogPanel()
    {
        Messenger.RemoveListener("DelegateDialogFinished", new Callback(this.delegateDialogPanel));
        base.Invoke("showNpcComeDialog", 2f);
    }

    private void showNpcComeDialog()
    {
        List<Talk> talks = new List<Talk>();
        Talk item = new Talk
        {
            cid = DHMain.playerFunction.cid,
            name = DHMain.playerFunction.characterName,
            msg = Localization.instance.Get("Task_Tutorial_Battle_Helper_Dialog_01")
        };
        talks.Add(item);
        // headPhoto comes from a localized string, and int.Parse throws if that entry is not an
        // integer.
        item = new Talk
        {
            headPhoto = int.Parse(Localization.instance.Get("Task_Tutorial_Battle_Helper_Npc_HeadPhoto")),
            name = Localization.instance.Get("Task_Tutorial_Battle_Helper_Npc_Name"),
            msg = Localization.instance.Get("Task_Tutorial_Battle_Helper_Dialog_02")
        };
        talks.Add(item);
        DHDialogPanel.openTaskDialog(talks, false);
        // end() runs right after the dialog opens and does not wait for its finish message.
        this.end();
    }

    private void Update()
    {
    }
}
