using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh at its intro scene and plays it through the start's commands, reading what a
/// player would see and what the game keeps.
/// </summary>
public abstract class Play
{
    readonly StringWriter log = new StringWriter();

    protected Play()
    {
        System.Console.SetOut(log);
        Commands.Start();
    }

    protected void Do(params string[] lines)
    {
        foreach (string line in lines)
            Commands.Run(line);
    }

    protected static GameObject Obj(string name) { return Host.Named(name); }
    protected static bool Shown(string name) { return GameObject.Find(name) != null; }
    protected static string Text(string name) { return Obj(name).GetComponent<Text>().text; }
    protected static float Fill(string name) { return Obj(name).GetComponent<Image>().fillAmount; }
    protected static T Script<T>(string name) { return Obj(name).GetComponent<T>(); }

    protected string Log { get { return log.ToString(); } }

    // The last scene loaded.
    protected string Scene { get { string l = Log; int i = l.LastIndexOf("scene "); return l.Substring(i + 6, l.IndexOf('\n', i) - i - 6).Trim(); } }

    protected void Menu(string button) { Do("click introscreencode playBtn", "click mainmenuscreept " + button); }

    // An online match up to its first turn, team B's second unit, as player 1 or 2 with the free characters 0 and 1.
    protected void Match(int player, string stage = "stage0")
    {
        Menu("newgame");
        Do("join " + player);
        string mine = player == 1 ? "A" : "B", theirs = player == 1 ? "B" : "A";
        string other = "team " + (2 - player) + " player";
        Do(player == 1 ? "rpc twoplayerconected" : "", "rpc updatename" + theirs + "team \"" + other + "\"");
        if (player == 2)
            Do("drag panel -300", "run 1");
        Do("click playersilectionscreept nextBtn", player == 1 ? "click levelselection level" + stage[5] + "btn" : "rpc addstage " + stage);
        for (int i = 0; i < 3; i++)
            Do("spawn \"" + other + (i + 1) + "\" " + (player == 1 ? 2 + 2 * i : -6 + 2 * i) + " 1.5", player == 1 ? "rpc namupdatsB \"team 1 player" + (i + 1) + "\"" : "");
        Do("rpc playerredybool");
        if (player == 2)
            Do("rpc namupdatsA \"team 0 player1(Clone)\" \"team 0 player2(Clone)\" \"team 0 player3(Clone)\"");
        Do("run 7.1");
    }

    // Aims at a screen point, charges the shot for the given time and lets go.
    protected void Fire(float x, float y, float hold, string angle = "anglebtn")
    {
        Do("click " + angle + " mausetracon", "mouse " + x + " " + y, "click " + angle + " mausetracof",
            "click shootbtn pwrbtnpress", "run " + hold, "click shootbtn pwrbtnrelese");
    }
}
