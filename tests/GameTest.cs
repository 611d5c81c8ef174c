using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on a fresh install: its own empty prefs file, no ads shown, level 1.
public abstract class GameTest : IDisposable
{
    readonly string prefs = Path.GetTempFileName();

    protected GameTest()
    {
        PlayerPrefs.path = prefs;
        AdMobManager._AdMobInstance = new AdMobManager();
        GameLevel.level = 1;
    }

    public void Dispose() => File.Delete(prefs);

    protected static string Scene => SceneManager.GetActiveScene().name;
    protected static int Ads => AdMobManager._AdMobInstance.shown;
    protected static Rotation Ring => GameObject.Find("WallParent").GetComponent<Rotation>();
    protected static Wall Wall => Ring.transform.GetChild(0).GetComponent<Wall>();
    protected static bool Shown(string name) => GameObject.Find(name) != null;
    protected static string Text(string label) => GameObject.Find(label).GetComponent<UILabel>().text;

    // What the scripts print while the command runs.
    protected static string Printed(string command)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Program.Run(command);
        Console.SetOut(console);
        return output.ToString();
    }

    // Waits until the wall meets the target, then taps.
    protected static void Hit()
    {
        for (int frame = 0; frame < 400 && !Wall.isBreak; frame++)
            Program.Run("wait");
        Program.Run("tap");
    }
}
