// The player's steps after the way in (--play): one a line, run in order once the client is in town, one step
// a frame at most:
//   press <path>           a tap (NGUI's press, release and OnClick) on the live, active object at <path>
//   type <path> <text>     the text into the UIInput at <path> (a path holding spaces is written in "quotes")
//   drag <from> <to>       a press on <from> held DRAG_HOLD s, then moved over <to> and let go there (OnDrop)
//   wait <seconds>
//   until <text>           until a line of the run's output contains <text>, at most 30 s (lines in the order written);
//                          on a game server's send line (-> <message>) also until the client has taken what it was sent
//   touch <path>           a tap on the screen where the main camera shows the scene object at <path>
//   joystick <dx> <dy> <seconds>   the joystick pushed dx,dy pixels from its centre and held
// A part of a path "Name[n]" is the n-th (from 0) of its parent's children named Name, e.g. one of a list's
// rows that are all named Template(Clone). '#' starts a comment; blank lines are skipped. Each step is echoed as
// a [player] line; a step that can't be done says why and the steps stop (Failure). RunOutput is the run's
// output that `until` reads.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using UnityEngine;

public class Steps
{
    public const float UNTIL_SECONDS = 30f;
    public const float DRAG_HOLD = 0.5f;
    // A wait's frames run as fast as they can (the tests: the client's own time passes, and nothing outside it is waited for)
    public static bool HurryWaits;
    private const string ECHO = "[player] step ";

    private readonly string mSource;
    private readonly string[] mLines;
    private int mNext;
    private int mLine;
    private string mStep;
    private float mStepStart;
    private int mFrom = -1;
    private GameObject mHeld;
    private GameObject mDragged;

    public bool Done { get; private set; }
    public string Failure { get; private set; }

    public Steps(string source, IEnumerable<string> lines)
    {
        mSource = source;
        mLines = new List<string>(lines).ToArray();
    }

    // The steps of a file, "-" for standard input (read when the steps begin).
    public static Steps FromFile(string path)
    {
        return new Steps(path == "-" ? "stdin" : Path.GetFileName(path), path == "-" ? ReadAll(Console.In) : File.ReadAllLines(path));
    }

    private static IEnumerable<string> ReadAll(TextReader reader)
    {
        string line;
        while ((line = reader.ReadLine()) != null)
        {
            yield return line;
        }
    }

    // The steps begin once the client is in town, initialised by the server's reply.
    public static bool CanBegin
    {
        get { return Application.loadedLevelName == "town" && DHAppManager.m_isFinishLoading; }
    }

    public bool Finished
    {
        get { return Done || Failure != null; }
    }

    // Called once a frame: goes on with the current step or takes the next one.
    public void Act()
    {
        if (Finished)
        {
            return;
        }
        RunOutput.Poll();
        if (mFrom < 0)
        {
            mFrom = RunOutput.Count;
        }
        if (mStep == null)
        {
            while (mNext < mLines.Length && (mStep = Strip(mLines[mNext])).Length == 0)
            {
                mNext++;
            }
            if (mNext >= mLines.Length)
            {
                mStep = null;
                Done = true;
                Console.WriteLine("[player] steps done");
                return;
            }
            mLine = ++mNext;
            mStepStart = Time.realtimeSinceStartup;
            Console.WriteLine(ECHO + mSource + ":" + mLine + ": " + mStep);
        }
        string why;
        if (Take(out why))
        {
            mStep = null;
            mDragged = null;
        }
        else if (why != null)
        {
            Failure = mSource + ":" + mLine + ": " + mStep + ": " + why;
            Console.WriteLine("[player] step failed at " + Failure);
        }
    }

    // Whether the client's link holds what the game server sent and the client has not taken yet: bytes not read from
    // its socket, or messages read and not yet handed on (DHAppManager takes three a frame). The server writes a
    // message before its send line, so once that line is read the message is here.
    private static bool Pending()
    {
        TcpLcClient link = DHMain.App == null ? null : DHMain.App.getTcpLc();
        if (link == null)
        {
            return false;
        }
        try
        {
            TcpClient socket = (TcpClient)typeof(TcpLcClient).GetField("lcClient", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(link);
            return link.getRecvMsgQueueLen() > 0 || socket.Connected && socket.Available > 0;
        }
        catch (ObjectDisposedException)
        {
            return false;
        }
    }

    private static string Strip(string line)
    {
        int hash = line.IndexOf('#');
        while (hash > 0 && !char.IsWhiteSpace(line[hash - 1]))
        {
            hash = line.IndexOf('#', hash + 1);
        }
        return (hash >= 0 ? line.Substring(0, hash) : line).Trim();
    }

    // True when the step is done; false with why == null while it waits.
    private bool Take(out string why)
    {
        why = null;
        int space = mStep.IndexOf(' ');
        string verb = space < 0 ? mStep : mStep.Substring(0, space);
        string rest = space < 0 ? string.Empty : mStep.Substring(space + 1).Trim();
        string path, text;
        GameObject go;
        switch (verb)
        {
            case "press":
                path = Unquote(rest);
                if ((go = Find(path, out why)) == null)
                {
                    return false;
                }
                if (!UICamera.Click(go))
                {
                    why = "'" + path + "' takes no tap (its collider is off or its layer is outside the UI camera's mask)";
                    return false;
                }
                return true;
            case "type":
                path = Word(rest, out text);
                if (path.Length == 0)
                {
                    why = "usage: type <path> <text>";
                    return false;
                }
                if ((go = Find(path, out why)) == null)
                {
                    return false;
                }
                UIInput input = go.GetComponentInChildren<UIInput>();
                if (input == null)
                {
                    why = "no UIInput at '" + path + "'";
                    return false;
                }
                input.text = text;
                return true;
            case "drag":
                path = Word(rest, out text);
                string to = Unquote(text);
                if (path.Length == 0 || to.Length == 0)
                {
                    why = "usage: drag <from-path> <to-path>";
                    return false;
                }
                if (mDragged == null)
                {
                    if ((mDragged = Find(path, out why)) != null && !UICamera.Press(mDragged, true))
                    {
                        why = "'" + path + "' takes no press (its collider is off or its layer is outside the UI camera's mask)";
                    }
                    return false;
                }
                if (Time.realtimeSinceStartup - mStepStart < DRAG_HOLD)
                {
                    return false;
                }
                if ((go = Find(to, out why)) == null)
                {
                    UICamera.Press(mDragged, false);
                    return false;
                }
                Vector3 delta = go.transform.position - mDragged.transform.position;
                if (!UICamera.DragTo(go, new Vector2(delta.x, delta.y)))
                {
                    why = "'" + to + "' takes no drop (it was let go of, its collider is off or its layer is outside the UI camera's mask)";
                    UICamera.Press(mDragged, false);
                    return false;
                }
                return true;
            case "wait":
                float seconds;
                if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                {
                    why = "usage: wait <seconds>";
                    return false;
                }
                bool waited = Time.realtimeSinceStartup - mStepStart >= seconds;
                PlayerLoop.Hurry = HurryWaits && !waited;
                return waited;
            case "until":
                if (rest.Length == 0)
                {
                    why = "usage: until <text>";
                    return false;
                }
                int at = RunOutput.IndexOf(rest, mFrom, ECHO);
                if (at >= 0)
                {
                    if (rest.StartsWith("-> ") && Pending())
                    {
                        return false;
                    }
                    mFrom = at + 1;
                    return true;
                }
                if (Time.realtimeSinceStartup - mStepStart >= UNTIL_SECONDS)
                {
                    why = "no line with \"" + rest + "\" in " + UNTIL_SECONDS + " s";
                }
                return false;
            case "touch":
                path = Unquote(rest);
                if ((go = Find(path, out why)) == null)
                {
                    return false;
                }
                Vector2 point;
                if (!OnScreen(go, out point))
                {
                    why = "'" + path + "' is not on the screen (no camera shows the scene, or it is out of its view)";
                    return false;
                }
                if ((go = ScenePanel(out why)) == null)
                {
                    return false;
                }
                UICamera.lastTouchPosition = point;
                UICamera.Click(go);
                return true;
            case "joystick":
                string[] args = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                float dx, dy, held;
                if (args.Length != 3 || !float.TryParse(args[0], NumberStyles.Float, CultureInfo.InvariantCulture, out dx)
                    || !float.TryParse(args[1], NumberStyles.Float, CultureInfo.InvariantCulture, out dy)
                    || !float.TryParse(args[2], NumberStyles.Float, CultureInfo.InvariantCulture, out held))
                {
                    why = "usage: joystick <dx> <dy> <seconds>";
                    return false;
                }
                if (mHeld == null)
                {
                    if ((go = ScenePanel(out why)) == null)
                    {
                        return false;
                    }
                    if (DHSceneTouch.Self.joystick == null)
                    {
                        why = "the scene's touch panel has no joystick";
                        return false;
                    }
                    // the finger goes down at the joystick's centre and moves by dx,dy
                    UICamera.lastTouchPosition = DHSceneTouch.Self.joystick.DefaultPosition();
                    UICamera.Press(go, true);
                    UICamera.MoveTouch(new Vector2(dx, dy));
                    mHeld = go;
                }
                if (Time.realtimeSinceStartup - mStepStart < held)
                {
                    return false;
                }
                UICamera.Press(mHeld, false);
                mHeld = null;
                return true;
            default:
                why = "no such step (press, type, drag, wait, until, touch, joystick)";
                return false;
        }
    }

    // The screen point where the main camera shows the object (its collider's middle, else its place).
    private static bool OnScreen(GameObject go, out Vector2 at)
    {
        at = Vector2.zero;
        Camera camera = Camera.main;
        if (camera == null)
        {
            return false;
        }
        Collider c = go.collider;
        Vector3 p = camera.WorldToScreenPoint(c != null ? c.bounds.center : go.transform.position);
        at = new Vector2(p.x, p.y);
        return p.z > 0f && p.x >= 0f && p.x <= Screen.width && p.y >= 0f && p.y <= Screen.height;
    }

    // What a touch on the screen where the UI has nothing reaches: the scene's touch panel (DHSceneTouch), which
    // passes it on to the joystick and raycasts into the scene.
    private static GameObject ScenePanel(out string why)
    {
        why = null;
        if (DHSceneTouch.Self == null || !UICamera.Reaches(DHSceneTouch.Self.gameObject))
        {
            why = "the scene's touch panel (DHSceneTouch) takes no touch";
            return null;
        }
        return DHSceneTouch.Self.gameObject;
    }

    private static string Unquote(string text)
    {
        return text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"' ? text.Substring(1, text.Length - 2) : text;
    }

    // The first word (or "quoted words") of text, and the rest.
    private static string Word(string text, out string rest)
    {
        int end = text.StartsWith("\"") ? text.IndexOf('"', 1) : text.IndexOf(' ');
        if (end < 0)
        {
            rest = string.Empty;
            return Unquote(text);
        }
        rest = text.Substring(end + 1).Trim();
        return text.StartsWith("\"") ? text.Substring(1, end - 1) : text.Substring(0, end);
    }

    // The live, active object at path, as GameObject.Find takes it (a part "Name[n]": the n-th child of that
    // name); else why not: what part is missing or hidden.
    private static GameObject Find(string path, out string why)
    {
        why = null;
        int bracket = path.IndexOf('[');
        if (bracket >= 0)
        {
            return FindNth(path, bracket, out why);
        }
        GameObject go = GameObject.Find(path);
        if (go != null)
        {
            return go;
        }
        string[] parts = path.TrimStart('/').Split('/');
        GameObject found = null;
        int n = parts.Length - 1;
        for (; n > 0 && (found = GameObject.Find(string.Join("/", parts, 0, n))) == null; n--)
        {
        }
        if (found == null)
        {
            why = "no active object '" + parts[0] + "'";
            return null;
        }
        foreach (Transform child in found.transform)
        {
            if (child.name == parts[n])
            {
                why = "'" + string.Join("/", parts, 0, n + 1) + "' is hidden";
                return null;
            }
        }
        why = "'" + string.Join("/", parts, 0, n) + "' has no child '" + parts[n] + "'";
        return null;
    }

    // The path up to the part before the first "Name[n]", then each part down from there among the children.
    private static GameObject FindNth(string path, int bracket, out string why)
    {
        why = "'" + path + "': an indexed part is a child of another";
        int start = path.LastIndexOf('/', bracket);
        GameObject go = start < 0 ? null : Find(path.Substring(0, start), out why);
        if (go == null)
        {
            return null;
        }
        string done = path.Substring(0, start);
        foreach (string part in path.Substring(start + 1).Split('/'))
        {
            string name = part;
            int n = 0;
            int open = part.LastIndexOf('[');
            if (open > 0 && part.EndsWith("]") && int.TryParse(part.Substring(open + 1, part.Length - open - 2), out n))
            {
                name = part.Substring(0, open);
            }
            GameObject next = null;
            foreach (Transform child in go.transform)
            {
                if (child.name == name && n-- == 0)
                {
                    next = child.gameObject;
                    break;
                }
            }
            done += "/" + part;
            if (next == null)
            {
                why = "'" + done + "' is missing";
                return null;
            }
            if (!next.activeInHierarchy)
            {
                why = "'" + done + "' is hidden";
                return null;
            }
            go = next;
        }
        return go;
    }
}

// The run's output as lines: what the console shows (the client's logs, [start] and [player] lines, and the
// stand-in servers' lines when they run in this process) and the lines added to a followed file (the servers'
// output that run.sh writes to a file).
public static class RunOutput
{
    private static readonly List<string> sLines = new List<string>();
    private static bool sCaptured;
    private static string sFollowed;
    private static long sFollowedAt;
    private static readonly StringBuilder sFollowedPart = new StringBuilder();

    public static int Count
    {
        get { lock (sLines) { return sLines.Count; } }
    }

    // The console's output is shown as before and kept as lines.
    public static void Capture()
    {
        lock (sLines)
        {
            if (sCaptured)
            {
                return;
            }
            sCaptured = true;
        }
        Console.SetOut(new LineWriter(Console.Out));
        Console.SetError(new LineWriter(Console.Error));
    }

    public static void Add(string line)
    {
        lock (sLines)
        {
            sLines.Add(line);
        }
    }

    // The first line from index from on that contains text, skipping lines that begin with skip; -1 if none.
    public static int IndexOf(string text, int from, string skip = null)
    {
        lock (sLines)
        {
            for (int i = Math.Max(from, 0); i < sLines.Count; i++)
            {
                if (sLines[i].Contains(text) && (skip == null || !sLines[i].StartsWith(skip)))
                {
                    return i;
                }
            }
            return -1;
        }
    }

    // The lines written to the file from now on count as output (read on Poll).
    public static void Follow(string path)
    {
        sFollowed = path;
        sFollowedAt = File.Exists(path) ? new FileInfo(path).Length : 0;
    }

    public static void Poll()
    {
        lock (sFollowedPart)
        {
            PollFollowed();
        }
    }

    private static void PollFollowed()
    {
        if (sFollowed == null || !File.Exists(sFollowed))
        {
            return;
        }
        using (FileStream f = new FileStream(sFollowed, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
        {
            if (f.Length < sFollowedAt)
            {
                sFollowedAt = 0;
            }
            f.Position = sFollowedAt;
            byte[] bytes = new byte[f.Length - sFollowedAt];
            int read = f.Read(bytes, 0, bytes.Length);
            sFollowedAt += read;
            sFollowedPart.Append(Encoding.UTF8.GetString(bytes, 0, read));
        }
        string text = sFollowedPart.ToString();
        int end = text.LastIndexOf('\n');
        if (end < 0)
        {
            return;
        }
        foreach (string line in text.Substring(0, end).Split('\n'))
        {
            Add(line.TrimEnd('\r'));
        }
        sFollowedPart.Remove(0, end + 1);
    }

    // Writes through to the console and keeps each finished line.
    private class LineWriter : TextWriter
    {
        private readonly TextWriter mInner;
        private readonly StringBuilder mPart = new StringBuilder();

        public LineWriter(TextWriter inner)
        {
            mInner = inner;
        }

        public override Encoding Encoding
        {
            get { return mInner.Encoding; }
        }

        public override void Write(char value)
        {
            lock (mPart)
            {
                mInner.Write(value);
                Keep(value.ToString());
            }
        }

        public override void Write(char[] buffer, int index, int count)
        {
            lock (mPart)
            {
                mInner.Write(buffer, index, count);
                Keep(new string(buffer, index, count));
            }
        }

        public override void Write(string value)
        {
            lock (mPart)
            {
                mInner.Write(value);
                Keep(value);
            }
        }

        public override void WriteLine(string value)
        {
            lock (mPart)
            {
                mInner.WriteLine(value);
                Keep(value + "\n");
            }
        }

        public override void Flush()
        {
            mInner.Flush();
        }

        private void Keep(string text)
        {
            if (text == null)
            {
                return;
            }
            foreach (char c in text)
            {
                if (c == '\n')
                {
                    // the followed file's lines written before this one come first, so `until` takes the lines in
                    // the order they were written
                    Poll();
                    Add(mPart.ToString().TrimEnd('\r'));
                    mPart.Clear();
                }
                else
                {
                    mPart.Append(c);
                }
            }
        }
    }
}
