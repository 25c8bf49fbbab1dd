// The start program: does the host's part of the player and no more. It sets the data folders, tells the
// stand-in engine which script stands at the root of each scene the code loads, signs the platform stand-in
// in with the account of its setting, loads scene 0 ("Main", DHMain) and runs the player loop until the
// client quits or the frame limit is reached. What the engine logs goes to the console. With --play, the
// player's steps (Steps.cs) run once the client is in town; the run ends with them, exit code 1 if one fails.
using System;
using System.IO;
using UnityEngine;

public static class StartProgram
{
    public class Settings
    {
        public string DataFolder = Path.Combine(AppContext.BaseDirectory, "game");
        public string RunFolder = Path.Combine(Environment.CurrentDirectory, "run");
        public string Account = "player1";
        public string CharacterName = string.Empty;
        public int Frames;
        public string Play;
        public string ServerLog;
    }

    // Build order: index 0 is the first scene; the code also moves to the next/previous index. Then the
    // objects of a scene that hold a script or that the code finds by name, and the scripts of the prefabs
    // that the code does not ask for by type.
    public static void RegisterScenes()
    {
        PlayerLoop.RegisterScene("Main", typeof(DHMain));
        // the way in's windows stand on their UI roots (views): DHLoginWindowMain, DHServersWindowMain and
        // DHCharSelectWindowMain with the buttons that look for them on their root
        PlayerLoop.RegisterScene("loginWindow");
        PlayerLoop.RegisterScene("serversWindow");
        PlayerLoop.RegisterScene("charSelectWindow");
        PlayerLoop.RegisterScene("town", typeof(HallWindowMain));
        PlayerLoop.RegisterScene("battle", typeof(BattleWindowMain));
        PlayerLoop.RegisterScene("teamPlayWaitingWindow", typeof(TeamWindowMain));
        PlayerLoop.RegisterScene("InstanceMap1", typeof(InstanceMapWindowMain));
        PlayerLoop.RegisterSceneView("loginWindow", "UI Root", "Scenes/loginWindow/UI Root");
        PlayerLoop.RegisterSceneView("serversWindow", "UI Root", "Scenes/serversWindow/UI Root");
        PlayerLoop.RegisterSceneView("charSelectWindow", "UI Root", "Scenes/charSelectWindow/UI Root");
        PlayerLoop.RegisterSceneObject("town", "Main Camera", typeof(Camera));
        // the UI root (DHUIRootSingleton, kept through battle): MainPanel with its windows, the HUD of DHBattleMainUI,
        // the town's buttons (DHBattleHallUI), the battle's buttons (the hook button, skills, friends, potion)
        PlayerLoop.RegisterSceneView("town", "UI Root", "Scenes/town/UI Root");
        PlayerLoop.RegisterSceneObject("town", "PromptManager", typeof(DHPromptManager));
        // the push registration (DH_GoogleGCMMgr, kept across scenes): on the game server's link, which the town has
        PlayerLoop.RegisterSceneObject("town", "DH_GoogleGCMMgr", typeof(DH_GoogleGCMMgr));
        // the first-pay window (DHFirstPayWindow.Self, shown by the reply to the first-pay button's request)
        PlayerLoop.RegisterSceneView("town", "FirstPayWindow", "Scenes/town/FirstPayWindow");
        // the stack of short prompts (DHNewPrompt.AddPrompt: a reward refused, a code not valid)
        PlayerLoop.RegisterSceneView("town", "NewPrompt", "Scenes/town/NewPrompt");
        PlayerLoop.RegisterSceneObject("battle", "Main Camera", typeof(Camera));
        // battle holds the same UI root, for a start that enters battle first; after town it keeps town's (DHUIRootSingleton)
        PlayerLoop.RegisterSceneView("battle", "UI Root", "Scenes/town/UI Root");
        PlayerLoop.RegisterSceneObject("battle", "PromptManager", typeof(DHPromptManager));
        // the battle's stack of short prompts as the town's (a teammate in or out, a kick's result)
        PlayerLoop.RegisterSceneView("battle", "NewPrompt", "Scenes/town/NewPrompt");
        PlayerLoop.RegisterPrefab("Prefabs/CommonUI/AsyncLoadingSceneWin", typeof(AsyncLoadingScene));
    }

    public static void Setup(Settings settings)
    {
        GameData.Prepare(settings.DataFolder, settings.RunFolder);
        RegisterScenes();
        OP_ADBaseRechargeMgr.SignInAccount = settings.Account;
    }

    public static int Main(string[] args)
    {
        Settings settings = new Settings();
        for (int i = 0; i < args.Length; i += 2)
        {
            string value = i + 1 < args.Length ? args[i + 1] : null;
            switch (value == null ? null : args[i])
            {
                case "--account": settings.Account = value; break;
                case "--name": settings.CharacterName = value; break;
                case "--frames": settings.Frames = int.Parse(value); break;
                case "--run": settings.RunFolder = value; break;
                case "--data": settings.DataFolder = value; break;
                case "--play": settings.Play = value; break;
                case "--server-log": settings.ServerLog = value; break;
                default:
                    Console.Error.WriteLine("usage: Start [--account <sign-in account>] [--name <character name to type>] [--frames <limit>] [--run <folder>] [--data <folder>] [--play <steps file, - for standard input>] [--server-log <file the servers' output goes to>]");
                    return 2;
            }
        }
        if (settings.Play != null && settings.Play != "-" && !File.Exists(settings.Play))
        {
            Console.Error.WriteLine("no steps file " + settings.Play);
            return 2;
        }
        RunOutput.Capture();
        if (settings.ServerLog != null)
        {
            RunOutput.Follow(settings.ServerLog);
        }
        Setup(settings);
        Steps steps = null;
        Player player = new Player(settings.CharacterName);
        PlayerLoop.RealTime = true;
        PlayerLoop.Start();
        int frame = 0;
        string scene = null;
        bool ready = false;
        while (!PlayerLoop.HasQuit && (settings.Frames <= 0 || frame < settings.Frames))
        {
            PlayerLoop.RunFrames(1);
            if (Application.loadedLevelName != scene)
            {
                scene = Application.loadedLevelName;
                Console.WriteLine("[start] scene " + scene + " loaded");
            }
            // the flag the loading screen of town and battle waits for, set by the scene's init handler
            if (DHAppManager.m_isFinishLoading != ready)
            {
                ready = DHAppManager.m_isFinishLoading;
                Console.WriteLine("[start] scene " + scene + (ready ? " initialised by the server's reply" : " loading"));
            }
            // the way in's hands, until the steps (which go on across scenes) take over
            if (steps == null)
            {
                player.Act();
            }
            // the player's steps, after the way in
            if (settings.Play != null && (steps != null || Steps.CanBegin))
            {
                steps = steps ?? Steps.FromFile(settings.Play);
                steps.Act();
                if (steps.Finished)
                {
                    break;
                }
            }
            frame++;
        }
        int exit = 0;
        if (steps != null && steps.Finished)
        {
            exit = steps.Failure == null ? 0 : 1;
        }
        else
        {
            Console.WriteLine(PlayerLoop.HasQuit ? "[start] the client quit after " + frame + " frames" : "[start] frame limit " + frame + " reached");
            // steps that began (or should have, at the frame limit) and did not end fail the run
            if (settings.Play != null && (steps != null || !PlayerLoop.HasQuit))
            {
                Console.WriteLine("[player] steps not done");
                exit = 1;
            }
        }
        // The player's process ends with its loop, network threads and all.
        Environment.Exit(exit);
        return exit;
    }
}
