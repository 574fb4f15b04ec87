/*
 * Gives each test a fresh game in a private temporary folder with shared static state reset. The
 * constructor points the save path at a new folder first, so any table reloaded afterwards reads
 * from that empty folder. Log capture starts only after setup, so the log holds only what the test
 * itself prints. Dispose restores the console and removes the folder. The helpers advance frames,
 * run typed commands and read labels, so tests can check the screen, the save file and the log.
 */
using System;
using System.IO;
using System.Reflection;
using norrivel;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new game: no objects, clock at zero, a fixed seed, an empty temporary save
/// folder, and the log captured.
/// </summary>
public abstract class GameTest : IDisposable
{
    /// <summary>
    /// Holds everything the game writes to the console, which tests search for ad, audio and
    /// animation lines.
    /// </summary>
    protected readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        // A new GUID per test keeps saves apart, so a test never reads a file an earlier test
        // wrote.
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "slot-test-" + Guid.NewGuid().ToString("N"));
        Host.Reset();
        UnityEngine.Random.InitState(7);
        GlobalUserDefine.Reset();
        iUIManager.s_gotoScene = iUIManager.SceneList.none;
        Clear(typeof(XMLTable<int, SaveUserInfo>), "s_instance");
        Clear(typeof(XMLTable<int, ShopItem>), "s_instance");
        Clear(typeof(XMLTable<string, LocalData>), "s_instance");
        Clear(typeof(XMLTable<int, Level_Info>), "s_instance");
        Clear(typeof(LevelTable), "expTween", "countingQueue", "queue");
        Console.SetOut(log);
    }

    /// <summary>
    /// Resets static fields by reflection: value types get their default and references get null,
    /// so the next access has to rebuild them. A misspelled name leaves f null, and SetValue then
    /// throws.
    /// </summary>
    protected static void Clear(Type type, params string[] fields)
    {
        foreach (string field in fields)
        {
            FieldInfo f = type.GetField(field, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
        }
    }

    /// <summary>
    /// Reads through SaveUserTable on every access, so clearing the cached instance makes the next
    /// read reload from disk.
    /// </summary>
    protected static SaveUserInfo Save { get { return SaveUserTable.GetData(); } }

    protected static void Wait(float seconds) { Program.Wait(seconds); }

    /// <summary>Runs frames until done holds, for at most the given seconds.</summary>
    protected static void WaitUntil(Func<bool> done, float seconds)
    {
        // The condition is checked before each frame, so a condition that already holds costs no
        // frames; otherwise the loop stops once the frame times add up to the limit.
        for (float t = 0; t < seconds && !done(); t += Program.Frame) Host.RunFrame(Program.Frame);
    }

    /// <summary>Runs the host's typed commands.</summary>
    protected static void Play(params string[] commands)
    {
        foreach (string command in commands) Program.Run(command);
    }

    protected static string Text(string label) { return Host.Find(label).GetComponent<UILabel>().text; }

    protected static bool Shown(string name) { return Host.Find(name) != null; }

    /// <summary>Starts the game and plays the selected character's stage.</summary>
    protected static void EnterStage()
    {
        Program.Start();
        Play("tap Button(Play)", "wait 0.5");
    }

    protected static string SavedFile()
    {
        return File.ReadAllText(Path.Combine(Application.persistentDataPath, "SaveUserInfo.xml"));
    }

    public void Dispose()
    {
        // Restores the console before the reset, so anything printed during teardown goes to the
        // real console.
        Console.SetOut(console);
        Host.Reset();
        if (Directory.Exists(Application.persistentDataPath)) Directory.Delete(Application.persistentDataPath, true);
    }
}
