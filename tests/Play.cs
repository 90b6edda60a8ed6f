using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the example's scenes with its commands, as a user types them.</summary>
static class Play
{
    public static void Start(params string[] commands)
    {
        Runner.Start();
        Run(commands);
    }

    public static void Run(params string[] commands)
    {
        foreach (string command in commands) Runner.Run(command);
    }

    public static GameObject Obj(string path) { return Host.Find(path); }
    public static T Get<T>(string path) where T : class { return Host.Find(path).GetComponent<T>(); }
    public static Vector3 Pos(string path) { return Host.Find(path).transform.localPosition; }
    public static float Scale(string path) { return Host.Find(path).transform.localScale.x; }
    public static int Count(string line) { return Host.lines.FindAll(l => l == line).Count; }
    public static trackGameObjects Track { get { return Get<trackGameObjects>("Track"); } }
    public static GameManager Game { get { return GameManager.Instance; } }
}
