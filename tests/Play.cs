// Plays a scene as the example host does: the host's scene builder and its commands. Each test starts
// from the scripts' starting static values, its own PlayerPrefs file and a fixed random seed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
    static readonly Dictionary<FieldInfo, object> start = typeof(JiNengZTSC).Assembly.GetTypes()
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
    protected readonly List<string> log = new List<string>();

    protected Play(int scene = 1)
    {
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
        Restart(scene);
    }

    /// <summary>Starts the game anew: the starting static values, PlayerPrefs read from its file.</summary>
    protected void Restart(int scene = 1)
    {
        foreach (var field in start) field.Key.SetValue(null, field.Value);
        Time.timeScale = 1;
        Engine.QuitRequested = false;
        Engine.Output = log.Add;
        PlayerPrefs.path = PlayerPrefs.path;
        UnityEngine.Random.InitState(1);
        Engine.SceneBuilder = Scenes.Build;
        Engine.LoadScene(scene);
        Do("frames 1");
    }

    /// <summary>Runs host commands; a logged error fails the test.</summary>
    protected void Do(params string[] commands)
    {
        foreach (string command in commands) Host.Run(command);
        Assert.DoesNotContain(log, line => line.StartsWith("Error"));
    }

    protected static GameObject Go(string path) => Engine.Get(path);
    protected static T Get<T>(string path) where T : class => Engine.Get(path).GetComponent<T>();
    protected static string Text(string path) => Get<UnityEngine.UI.Text>(path).text;
    protected static string Playing(string path) => Get<Animator>(path).playing;

    /// <summary>Enters the arena and runs frames until a spawner sends an enemy; then stops spawning and
    /// runs the enemy's Start.</summary>
    protected GameObject Enemy()
    {
        Do("send men OnMouseUp", "send Canvas/GuoDuCJ CJguodu2");
        for (int i = 0; i < 1000; i++)
        {
            Do("frames 1 0.05");
            GameObject enemy = Engine.Roots().FirstOrDefault(o => o.tag == "diren");
            if (enemy == null) continue;
            Do("set JiNengZTSC.shuaguaiKG False", "frames 1");
            return enemy;
        }
        throw new InvalidOperationException("no enemy came");
    }

    /// <summary>A clone of the spawners' enemy N (1 to 6), as shuaguai makes it, after its Start.</summary>
    protected GameObject Spawn(int n)
    {
        var enemy = UnityEngine.Object.Instantiate(Get<shuaguai>("shuaguai0").guaiwu[n - 1], Vector3.zero, Quaternion.Euler(0, 0, 0));
        Do("frames 1");
        return enemy;
    }

    /// <summary>Kills an enemy that drops a sword; returns the drop after its Start.</summary>
    protected GameObject Drop()
    {
        Spawn(1);
        Seed(() => UnityEngine.Random.Range(0, 122) is 11 or 27);
        Do("send diren1(Clone) xiaohui", "frames 1");
        return Go("DiaoLuo(Clone)");
    }

    /// <summary>The sword touches the enemy until it dies.</summary>
    protected void Kill(GameObject enemy)
    {
        while (!enemy.GetComponent<Animator>().triggers.Contains("siwang")) enemy.SendMessage("OnTriggerStay2D", Get<Collider2D>("Players"));
    }

    /// <summary>Seeds the random draws so that the next one, made by draw, passes the check.</summary>
    protected static void Seed(Func<bool> draw)
    {
        int seed = 0;
        do UnityEngine.Random.InitState(++seed); while (!draw());
        UnityEngine.Random.InitState(seed);
    }

    public void Dispose() { File.Delete(PlayerPrefs.path); }
}
