/*
 * Drives the game from text read on standard input. Main first resets Host, FB and the button
 * table, hands Scenes.Build to Host.BuildScene and loads the intro scene, then passes each line to
 * Run. Run splits the line into words and Do picks a command by its first word and its word count.
 * Most commands are then followed by one Host.Frame call of frameTime. Any failure prints one
 * "can't" line, and the loop goes on with the next line.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Unity player's part: starts the game at its intro scene and carries out typed commands, one a line, each
/// finishing its frame.
/// </summary>
public static class Commands
{
    /// <summary>
    /// Seconds passed to Host.Frame per step. The run command turns its seconds into a count of
    /// these, so "run 1" gives 50 frames.
    /// </summary>
    const float frameTime = 0.02f;

    public static void Start()
    {
        Host.Reset();
        FB.Reset();
        // Scenes.buttons only ever gains entries while scenes are built, so clearing it here drops
        // objects registered by an earlier run before the intro registers its own.
        Scenes.buttons.Clear();
        Host.BuildScene = Scenes.Build;
        Host.LoadScene("intro");
    }

    public static void Main()
    {
        Start();
        string line;
        // The loop ends when ReadLine gives null at the end of input.
        while ((line = Console.ReadLine()) != null)
            Run(line);
    }

    public static void Run(string line)
    {
        List<string> a = Words(line);
        // A blank line, or one of only spaces, gives no words and does nothing, not even a frame.
        if (a.Count == 0)
            return;
        try
        {
            if (Do(a))
                Host.Frame(frameTime);
        }
        catch (Exception e)
        {
            // The click command invokes script methods through reflection, which wraps the
            // script's own exception. Unwrapping it prints the script's message rather than the
            // wrapper's.
            if (e is TargetInvocationException)
                e = e.InnerException;
            // Bad numbers, unknown commands and script errors all end here. No frame runs after a
            // failed command.
            Console.WriteLine("can't " + line + ": " + e.Message);
        }
    }

    // Carries out one command; true when a frame follows it.
    static bool Do(List<string> a)
    {
        // The key joins the verb and the word count, so "mouse 10 20" gives "mouse/3" and "mouse
        // 10 20 down" gives "mouse/4". A known verb with the wrong number of words falls through
        // to the rpc check or to "no such command".
        switch (a[0] + "/" + a.Count)
        {
            case "click/3":
                GameObject button = Shown(a[1]);
                MonoBehaviour script;
                if (!Scenes.buttons.TryGetValue(button, out script))
                    throw new Exception(a[1] + " is not a button");
                // This GetMethod overload matches only a public method taking no arguments. A name
                // whose method has parameters gives the "has no" error.
                MethodInfo m = script.GetType().GetMethod(a[2], Type.EmptyTypes);
                if (m == null)
                    throw new Exception(script.GetType().Name + " has no " + a[2]);
                m.Invoke(script, null);
                return true;
            case "run/2":
                // Seconds are rounded to whole frames, and these frames run here, so no extra
                // frame follows. A zero or negative time runs none.
                for (int i = (int)Math.Round(Number(a[1]) / frameTime); i > 0; i--)
                    Host.Frame(frameTime);
                return false;
            case "mouse/3":
            case "mouse/4":
                // With three words the button state is null. A fourth word must be down or up,
                // otherwise the throw expression reports the mistake.
                Host.Mouse(Number(a[1]), Number(a[2]), a.Count == 3 ? (bool?)null : a[3] == "down" ? true : a[3] == "up" ? false : throw new Exception("down or up"));
                return true;
            case "key/3":
                // Enum.Parse is case-sensitive and throws on a name KeyCode lacks. Any word other
                // than down counts as up.
                Host.Key((KeyCode)Enum.Parse(typeof(KeyCode), a[1]), a[2] == "down");
                return true;
            case "axis/3":
                Host.Axis(a[1], Number(a[2]));
                return true;
            case "button/2":
                Host.Button(a[1]);
                return true;
            case "slide/3":
                // An object without a Slider gives a NullReferenceException, which Run reports.
                Shown(a[1]).GetComponent<Slider>().value = Number(a[2]);
                return true;
            case "drag/3":
                Transform t = Shown(a[1]).transform;
                // UI objects move by anchoredPosition, with y taken from localPosition. Other
                // objects move in world space. Only x changes in either case.
                if (t is RectTransform)
                    ((RectTransform)t).anchoredPosition = new Vector2(Number(a[2]), t.localPosition.y);
                else
                    t.position = new Vector3(Number(a[2]), t.position.y, t.position.z);
                return true;
            case "show/2":
                // The object is looked up through Host.Named, not Shown, so the error wording
                // differs. No frame follows, since show only prints.
                Console.WriteLine(Show(Host.Named(a[1]) ?? throw new Exception("no " + a[1] + " in the scene")));
                return false;
            case "join/2":
                // int.Parse uses the current culture, unlike Number.
                PhotonNetwork.JoinRoom(int.Parse(a[1]));
                return true;
            case "leave/1":
                PhotonNetwork.OpponentLeaves();
                return true;
            case "spawn/4":
                PhotonNetwork.Instantiate(a[1], new Vector3(Number(a[2]), Number(a[3]), 0), Quaternion.identity, 0);
                return true;
            case "fb/4":
                // The second word is not read. For example, "fb user 42 Ann" sets the id to 42 and
                // the first name to Ann. No frame follows, since only settings change.
                FB.UserId = a[2];
                FB.UserFirstName = a[3];
                return false;
            case "fb/3":
                // Any word other than on turns cancelling off.
                FB.UserCancels = a[2] == "on";
                return false;
        }
        // rpc is matched by its verb alone because it takes any number of arguments. All of them
        // are passed as strings to the PhotonView on _GM, for every target.
        if (a[0] == "rpc")
        {
            Shown("_GM").GetComponent<PhotonView>().RPC(a[1], PhotonTargets.All, a.GetRange(2, a.Count - 2).ToArray());
            return true;
        }
        throw new Exception("no such command");
    }

    static GameObject Shown(string name)
    {
        // In Unity, GameObject.Find matches only active objects, so a hidden object fails here
        // with "on screen".
        return GameObject.Find(name) ?? throw new Exception("no " + name + " on screen");
    }

    static float Number(string s)
    {
        // The invariant culture makes "0.5" parse as one half on every machine, whatever its
        // locale.
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    // What a player sees of an object.
    public static string Show(GameObject go)
    {
        string s = go.name + (go.activeInHierarchy ? " shown" : " hidden") + " at " + go.transform.position;
        Text text = go.GetComponent<Text>();
        Image image = go.GetComponent<Image>();
        Slider slider = go.GetComponent<Slider>();
        AudioSource audio = go.GetComponent<AudioSource>();
        if (text != null)
            s += " text \"" + text.text + "\"";
        // For example, a half-filled image with a sprite reads " fill 0.50 picture".
        if (image != null)
            s += " fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) + (image.sprite == null ? " no picture" : " picture");
        if (slider != null)
            s += " slider " + slider.value.ToString("0.00", CultureInfo.InvariantCulture);
        if (audio != null)
            s += " volume " + audio.volume.ToString("0.00", CultureInfo.InvariantCulture) + (audio.isPlaying ? " playing" : " silent");
        return s;
    }

    // Words split at spaces; a word with spaces is written in double quotes.
    static List<string> Words(string line)
    {
        List<string> words = new List<string>();
        // Splitting at quotes puts quoted text at the odd indexes. For example, 'click "Play
        // Button" Go' gives the parts 'click ', 'Play Button' and ' Go', which become the words
        // click, Play Button and Go. An unbalanced quote makes the rest of the line one word, and
        // "" adds an empty word.
        string[] parts = line.Trim().Split('"');
        for (int i = 0; i < parts.Length; i++)
        {
            if (i % 2 == 1)
                words.Add(parts[i]);
            else
                words.AddRange(parts[i].Split(' ', StringSplitOptions.RemoveEmptyEntries));
        }
        return words;
    }
}
