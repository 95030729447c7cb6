using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is one per process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays a scene of the example as a player does: keys, clicks and frames.
/// </summary>
static class Play
{
    public static void Load(string scene)
    {
        Scenes.Register();
        Runner.Load(scene);
        Runner.Run(0);
    }

    public static GameControler Game => GameObject.Find("Canvas").GetComponent<GameControler>();

    public static void Press(params KeyCode[] keys) => Runner.Run(0, keys);

    public static void Click(string name) => Runner.Click(GameObject.Find(name).GetComponent<Button>());

    public static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

    public static List<GameObject> Named(string name) => Runner.Objects.Where(g => g.name == name).ToList();

    /// <summary>
    /// Steps frames until the condition holds, at most the given seconds.
    /// </summary>
    public static void Until(Func<bool> condition, float seconds)
    {
        for (int i = 0; i < seconds * 60 && !condition(); i++) Runner.Run(0);
        Assert.True(condition(), "not within " + seconds + " s");
    }

    /// <summary>
    /// Steps frames until the object is gone, at most the given seconds; where it last stood.
    /// </summary>
    public static Vector3 UntilGone(GameObject g, float seconds)
    {
        Vector3 last = g.transform.position;
        Until(() =>
        {
            if (g) last = g.transform.position;
            return !g;
        }, seconds);
        return last;
    }

    public static void Near(float x, float z, Vector3 p, float within = 0.5f)
    {
        Assert.True(Math.Abs(p.x - x) <= within && Math.Abs(p.z - z) <= within, $"({p.x}, {p.z}) is not near ({x}, {z})");
    }
}
