// The player's hands in the start program: what a player presses on the way in, each once per scene load
// after the window has shown for half a second - the expansion-file dialog's confirm, Play (or Continue) on
// the login window, the first server of the list, and on character select the name typed into the name
// input (or the dice's random name) and the create button, or enter when a character exists.
// A press is a tap as the steps' press makes it (NGUI's press, release and OnClick), taken by the scripts the button
// holds (the scenes' views); a hidden button, or one whose collider is off (a server under maintenance), takes none.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Player
{
    private const int SETTLE_FRAMES = 25;

    private readonly string mName;
    private string mScene;
    private int mSceneFrames;
    private readonly HashSet<string> mDone = new HashSet<string>();

    public Player(string name)
    {
        mName = name;
    }

    public static void Press(GameObject button)
    {
        bool taken = UICamera.Click(button);
        Console.WriteLine("[player] " + (taken ? "presses " : "can't press ") + button.name + " in " + Application.loadedLevelName);
    }

    public static void Type(GameObject input, string text)
    {
        Console.WriteLine("[player] types \"" + text + "\" into " + input.name);
        input.GetComponentInChildren<UIInput>().text = text;
    }

    private bool Once(string step)
    {
        return mDone.Add(step);
    }

    public void Act()
    {
        string scene = Application.loadedLevelName;
        if (scene != mScene)
        {
            mScene = scene;
            mSceneFrames = 0;
            mDone.Clear();
        }
        if (++mSceneFrames < SETTLE_FRAMES)
        {
            return;
        }
        switch (scene)
        {
            case "Main":
                DHMain main = (DHMain)UnityEngine.Object.FindObjectOfType(typeof(DHMain));
                if (main != null && main.mQueryWindowGO.activeInHierarchy && Once("obb"))
                {
                    Press(main.mQueryWindowGO.GetComponentInChildren<QueryWindow>().m_confirmBtn1);
                }
                break;
            case "loginWindow":
                DHLoginWindowMain login = (DHLoginWindowMain)UnityEngine.Object.FindObjectOfType(typeof(DHLoginWindowMain));
                if (login == null)
                {
                    break;
                }
                if (login.m_playButton.activeInHierarchy && Once("play"))
                {
                    Press(login.m_playButton);
                }
                else if (login.m_continueButton.activeInHierarchy && Once("play"))
                {
                    Press(login.m_continueButton);
                }
                break;
            case "serversWindow":
                DHServersWindowMain servers = DHServersWindowMain.mServersWindowMainSelf;
                if (servers != null && servers.mServerItem1.gameObject.activeInHierarchy && Once("server"))
                {
                    Press(servers.mServerItem1.mButtonObj);
                }
                break;
            case "charSelectWindow":
                DHCharSelectWindowMain select = (DHCharSelectWindowMain)UnityEngine.Object.FindObjectOfType(typeof(DHCharSelectWindowMain));
                if (select == null)
                {
                    break;
                }
                if (DHMain.App.getCharacterArr().Count > 0)
                {
                    if (Once("enter"))
                    {
                        Press(select.enterBtn);
                    }
                    break;
                }
                if (!string.IsNullOrEmpty(mName))
                {
                    if (Once("name"))
                    {
                        Type(select.m_characterNameInput, mName);
                    }
                }
                else if (Once("dice"))
                {
                    Press(select.m_diceBtn);
                }
                if (select.m_characterNameInput.GetComponentInChildren<UIInput>().text.Length > 0 && Once("create"))
                {
                    Press(select.createBtn);
                }
                break;
        }
    }
}
