using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The engine stand-in is one player for the whole process, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test at the Splash scene, as the game starts, with what the game prints kept in output.
/// </summary>
public abstract class PlayTest
{
    protected readonly StringWriter output = new StringWriter();

    protected PlayTest()
    {
        Console.SetOut(output);
        Scenes.Begin();
        Engine.Run(0.1f);
    }

    protected static void Load(string scene)
    {
        Application.LoadLevel(scene);
        Engine.Run(0.1f);
    }

    // Loads Game with the Buggy standing still, so that it meets nothing by chance.
    protected static GameObject Game()
    {
        Load("Game");
        var buggy = GameObject.Find("Buggy");
        buggy.GetComponent<Drive>().enabled = false;
        return buggy;
    }

    protected static T One<T>() where T : Object => Object.FindObjectsOfType<T>().Single();

    protected static string Shown(string label) => GameObject.Find(label).GetComponent<Text>().text;

    // A bullet from the Buggy's gun, placed just behind the target.
    protected static void Shoot(Component target)
    {
        Object.Instantiate(One<guns>().projectile, target.transform.position - Vector3.forward * 2, Quaternion.identity);
        Engine.Run(0.05f);
    }

    protected static bool Playing(string source) => GameObject.Find(source).GetComponent<AudioSource>().isPlaying;

    // The volume, intensity or emission that a Time of Day helper drives, and whether its source or light is on
    // (for particles: whether they are emitted).
    protected static float Level(Component helper) =>
        helper.GetComponent<AudioSource>()?.volume ?? helper.GetComponent<Light>()?.intensity ?? helper.GetComponent<ParticleSystem>().emissionRate;

    protected static bool On(Component helper) =>
        helper.GetComponent<AudioSource>()?.enabled ?? helper.GetComponent<Light>()?.enabled ?? helper.GetComponent<ParticleSystem>().emissionRate > 0;

    protected static TOD_Sky Sky() => Scenes.Obj("sky").AddComponent<TOD_Sky>();
}
