// Does the engine's part for the game's scripts: lays out the four scenes in code, runs the frames and takes typed commands.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// Holds the 23 target circles made by the latest BuildRing. Status reads them only in the two
    /// ring scenes, whose build has just refilled the array.
    /// </summary>
    static GameObject[] targets;

    public static void Main()
    {
        Console.WriteLine(Start("Splash"));
        // Over is tested before ReadLine, so once a script quits, no further line is read; the end
        // of input (null) also ends the loop.
        for (string line; !Engine.Over && (line = Console.ReadLine()) != null;)
            Console.WriteLine(Run(line));
        if (Engine.Over)
            Console.WriteLine("Application quit");
    }

    public static string Start(string scene)
    {
        // Builders are only registered here. Frame calls the one for the pending name at the start
        // of the next frame, after clearing every object, so calling Start again replaces the
        // whole scene and resets Over.
        Engine.Scenes["Splash"] = () => New("Splash").AddComponent<Splash>();
        Engine.Scenes["MainPage"] = BuildMainPage;
        Engine.Scenes["GamePlay"] = BuildGamePlay;
        Engine.Scenes["GameLevel"] = BuildGameLevel;
        Engine.Over = false;
        SceneManager.LoadScene(scene);
        // One frame builds the scene and runs its scripts' Start, so the returned status describes
        // the new scene rather than the old one.
        return Run("wait");
    }

    // One command, then the status line. "wait N" runs N frames; every other command takes one frame.
    public static string Run(string command)
    {
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return Status();
        // A missing count means 1. Zero or a negative count runs no frame, a count that is not a
        // number makes int.Parse throw, and a quit ends the loop early.
        if (words[0] == "wait")
            for (int n = words.Length > 1 ? int.Parse(words[1]) : 1; n > 0 && !Engine.Over; n--)
                Engine.Frame();
        else if (words[0] == "tap")
            Engine.Frame(() => GameObject.Find("Board")?.SendMessage("OnMouseDown"));
        else if (words[0] == "escape")
        {
            // Escape counts as held for exactly this one frame, so each escape command is seen by
            // one round of Update calls.
            Engine.Held = KeyCode.Escape;
            Engine.Frame();
            Engine.Held = null;
        }
        else
        {
            bool known = false;
            // Click runs in the frame's input step. known stays false when no active script
            // declares a public method of that name, yet the frame has still run.
            Engine.Frame(() => known = Engine.Click(words[0]));
            if (!known)
                return "unknown command: " + words[0] + "\n" + Status();
        }
        return Status();
    }

    // The scene; the labels; the wall's and the target's clockwise angles and the target's index; whether the round is over; ads shown.
    static string Status()
    {
        string status = Engine.Scene + ":";
        foreach (UILabel label in Engine.Active<UILabel>())
            status += " " + label.gameObject.name + " '" + label.text + "'";
        GameObject parent = GameObject.Find("WallParent");
        if (parent != null)
            status += " | wall " + Clockwise(parent.transform.GetChild(0).position);
        if (Engine.Scene == "GamePlay" || Engine.Scene == "GameLevel")
        {
            int i = Array.FindIndex(targets, t => t.activeSelf);
            status += i < 0 ? ", no target" : ", target " + Clockwise(targets[i].transform.position) + " (#" + i + ")";
            status += " | over: " + (Engine.Scene == "GamePlay" ? GamePlay.isGameOver : GameLevel.isGameOver);
        }
        return status + " | ads: " + AdMobManager._AdMobInstance.shown;
    }

    /// <summary>
    /// Atan2(x, y) measures from the up axis toward +x, which is clockwise. (0, 2) gives 0 and (2,
    /// 0) gives 90, while (-2, 0) gives -90, which the + 360 and % 360 turn into 270.
    /// </summary>
    static string Clockwise(Vector3 p) => ((Math.Atan2(p.x, p.y) * 180 / Math.PI + 360) % 360).ToString("0") + " deg";

    static GameObject New(string name, float x = 0, float y = 0, bool active = true)
    {
        GameObject o = new GameObject(name);
        o.transform.position = new Vector3(x, y, 0);
        o.SetActive(active);
        return o;
    }

    static UILabel Label(string name) => New(name).AddComponent<UILabel>();

    // Sets a script's inspector fields by name, as Unity does when it loads a scene.
    static void Wire(object script, IEnumerable<(string field, object value)> fields)
    {
        // Only public instance fields are found. A name the script lacks gives a null FieldInfo,
        // and the SetValue call then throws.
        foreach ((string field, object value) in fields)
            script.GetType().GetField(field).SetValue(script, value);
    }

    static void BuildMainPage()
    {
        Camera main = New("Main Camera").AddComponent<Camera>();
        BuildWall();
        GameObject buttons = New("Buttons");
        buttons.AddComponent<Button_Click>();
        buttons.AddComponent<ShareApp>();
        GameObject viewport = New("Viewport");
        viewport.AddComponent<Camera>();
        UIViewport fit = viewport.AddComponent<UIViewport>();
        fit.sourceCamera = main;
        // Through the main camera (size 5 on the 480 by 800 screen, so a view 6 wide and 10 high),
        // these markers map to screen points (120, 600) and (360, 200), the middle half of the
        // screen each way.
        fit.topLeft = New("TopLeft", -1.5f, 2.5f).transform;
        fit.bottomRight = New("BottomRight", 1.5f, -2.5f).transform;
    }

    // "WallParent" turning the wall at (0, 2).
    static GameObject BuildWall()
    {
        GameObject parent = New("WallParent");
        parent.AddComponent<Rotation>();
        GameObject wall = New("Wall", 0, 2);
        wall.transform.parent = parent.transform;
        return wall;
    }

    // The ring of both modes: 24 slots of 15 degrees clockwise from the top; the wall rests in slot 0, target i sits in slot i + 1.
    static List<(string, object)> BuildRing()
    {
        GameObject wall = BuildWall();
        // The wall touches a target when their centres are under 0.15 + 0.25 = 0.4 apart. On this
        // radius-2 ring that means within about 11.5 degrees, since 4 * sin(5.75 degrees) is about
        // 0.4.
        wall.AddComponent<Collider2D>().radius = 0.15f;
        targets = new GameObject[23];
        for (int i = 0; i < targets.Length; i++)
        {
            // Target 0 sits at 15 degrees, about (0.52, 1.93); target 11 sits at 180 degrees, (0,
            // -2); target 22 sits at 345 degrees.
            double angle = (i + 1) * 15 * Math.PI / 180;
            targets[i] = New("circle" + i, (float)(2 * Math.Sin(angle)), (float)(2 * Math.Cos(angle)), false);
            targets[i].AddComponent<Collider2D>().radius = 0.25f;
        }
        GameObject circle1 = New("Circle_1");
        circle1.AddComponent<SpriteRenderer>();
        List<(string, object)> fields = new List<(string, object)>
        {
            ("Restart", New("Restart", 1.5f)), ("cam", New("Main Camera").AddComponent<Camera>()), ("Circle_1", circle1),
            ("color1", new Color(0.2f, 0.6f, 0.9f)), ("color2", new Color(0.9f, 0.2f, 0.2f)),
            ("spt1", new Sprite { name = "spt1" }), ("spt2", new Sprite { name = "spt2" }),
        };
        Wire(wall.AddComponent<Wall>(), fields);
        // circle is appended after the Wall is wired, so only the board script the caller wires
        // next receives the targets.
        fields.Add(("circle", targets));
        return fields;
    }

    static void BuildGamePlay()
    {
        List<(string, object)> fields = BuildRing();
        // Set before the same frame's Start loop reaches the Rotation; level mode keeps the
        // Rotation's own value.
        GameObject.Find("WallParent").GetComponent<Rotation>().rotationValue = 2;
        fields.AddRange(new (string, object)[] { ("HelpText", New("HelpText")), ("Score", Label("Score")), ("BestScore", Label("BestScore")) });
        Wire(New("Board").AddComponent<GamePlay>(), fields);
    }

    static void BuildGameLevel()
    {
        List<(string, object)> fields = BuildRing();
        fields.AddRange(new (string, object)[]
        {
            ("HelpText", New("HelpText", 0, 0, false)), ("Level", Label("Level")), ("NoOfCount", Label("NoOfCount")),
            ("back", New("back", -1, -3, false)), ("next", New("next", 1, -3, false)), ("Lock_Open", New("Lock_Open", 0, 0, false)),
            ("Lock_Close", New("Lock_Close")), ("_Lock", New("_Lock")), ("_Wall", New("_Wall")),
        });
        Wire(New("Board").AddComponent<GameLevel>(), fields);
    }
}
