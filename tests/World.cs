/*
 * A base class for every test, whose constructor puts the game into its launch state. xUnit builds
 * a new test-class instance for each test, so this runs before every test, and Dispose runs after
 * it. It resets the engine host, seeds Unity's random generator, restores the game's static fields
 * and sends console output into a buffer that Logged and Times search. The assembly runs tests one
 * after another because all of this state is static and shared. Scene objects are created through
 * Obj and the small UI helpers below.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh world: the engine stand-in reset, the game's statics as at launch,
/// and the console captured so that what the services were asked can be read.
/// </summary>
public abstract class World : IDisposable
{
    /// <summary>
    /// The real console writer is kept so Dispose can put it back after the test.
    /// </summary>
    readonly TextWriter console = Console.Out;
    readonly StringWriter log = new StringWriter();

    protected World()
    {
        EngineHost.Reset();
        // A fixed seed makes any random choice in the game repeat from run to run.
        UnityEngine.Random.InitState(7);
        PlayerMove.CameraShift = false;
        ThirdPersonController.WeekendCount = 3;
        ThirdPersonController.LevelNum = 1;
        ThirdPersonController.currentVehicleName = "WheelChair";
        DailyBonus.CanShowUnlockAllVehicles = true;
        DailyBonus.PlayerInstFirst = true;
        // count is a private static field, so reflection sets it back to 1. The first-visit test
        // relies on this when it expects a first claim of 1000.
        typeof(DailyBonus).GetField("count", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 1);
        Console.SetOut(log);
    }

    public void Dispose() => Console.SetOut(console);

    protected bool Logged(string text) => log.ToString().Contains(text);

    /// <summary>
    /// Splitting on the text gives one more piece than there are matches. For example, "a x b x"
    /// split on "x" gives three pieces, which counts 2.
    /// </summary>
    protected int Times(string text) => log.ToString().Split(text).Length - 1;

    protected static void Frames(int count = 1)
    {
        for (int i = 0; i < count; i++)
        {
            EngineHost.Frame();
        }
    }

    protected static void Seconds(float seconds) => EngineHost.Run(seconds);

    /// <summary>
    /// Every object is made through MenuScene.Panel with a name, an optional parent and an active
    /// state, active by default.
    /// </summary>
    public static GameObject Obj(string name, Transform parent = null, bool active = true) => MenuScene.Panel(name, parent, active);

    public static Text Label(Transform parent) => Obj("Label", parent).AddComponent<Text>();

    public static TextMesh Mesh(Transform parent) => Obj("Mesh", parent).AddComponent<TextMesh>();

    public static GameObject Button(string name, Transform parent)
    {
        GameObject go = Obj(name, parent);
        go.AddComponent<Button>();
        return go;
    }

    /// <summary>
    /// Reads the stored cash through the game's cost manager, so asserts see what the game itself
    /// would read.
    /// </summary>
    protected static int Cash => CostsManager.GetAvaliableCash();
}
