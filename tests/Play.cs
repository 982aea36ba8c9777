// Drives the example's scenes as a player would: a fresh start, typed commands, and a look at what
// they left. The engine stand-in is static, so the tests run one at a time.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    public static StringWriter Out;

    /// <summary>A first start of the program, with nothing saved but the given prefs.</summary>
    public static void Fresh(Action prefs = null)
    {
        PlayerPrefs.DeleteAll();
        prefs?.Invoke();
        Relaunch();
    }

    /// <summary>The program started again; PlayerPrefs stay.</summary>
    public static void Relaunch()
    {
        Engine.Reset();
        ADS.countADS = 0;
        typeof(LightSensorControl).GetField("launched", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        Out = new StringWriter();
        Console.SetOut(Out);
        Host.Begin();
    }

    public static void Do(params string[] lines)
    {
        foreach (string line in lines)
        {
            Host.Execute(line);
        }
    }

    /// <summary>Menu, Play, comics skipped, then the countdown's end; button control unless the sensor reads light.</summary>
    public static void ToRun()
    {
        Do("wait 2.5", "call MenuControl PlayUp", "call ProccesController SkipFunc", "wait 3.2");
    }

    /// <summary>An object by path from its root, active or not.</summary>
    public static GameObject Get(string path)
    {
        string[] names = path.Split('/');
        GameObject root = Engine.objects.Find(g => g.name == names[0] && g.transform.parent == null);
        Transform t = root?.transform;
        for (int i = 1; i < names.Length && t != null; i++)
        {
            t = t.Find(names[i]);
        }
        return t?.gameObject;
    }

    public static T Get<T>(string path)
    {
        return Get(path).GetComponent<T>();
    }

    public static GameParameters Run
    {
        get { return Get<GameParameters>("ProccesController"); }
    }

    public static void Tricked(int times)
    {
        for (int i = 0; i < times; i++)
        {
            Run.Tricked();
        }
    }
}
