using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is global: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A game started as the player starts it - the example's menu - with its saves in a fresh folder
/// and its printed lines kept.
/// </summary>
public sealed class Play : IDisposable
{
    public readonly List<string> Output = new List<string>();
    public readonly string Folder;

    public Play(int seed = 1)
    {
        Folder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Folder);
        Environment.SetEnvironmentVariable("GAME_DATA", Folder);
        Game.Boot(Output.Add);
        UnityEngine.Random.InitState(seed);
    }

    /// <summary>Starts the game again at the menu, with the same saves (a new launch).</summary>
    public Play Restart()
    {
        Game.Boot(Output.Add);
        return this;
    }

    /// <summary>Runs typed commands, as a player types them.</summary>
    public Play Do(params string[] lines)
    {
        foreach (string line in lines)
            Commands.Execute(line);
        return this;
    }

    /// <summary>Lets game time pass a frame at a time until done holds; false if it did not within the time.</summary>
    public bool Until(Func<bool> done, float seconds, float frame = EngineHost.FixedStep)
    {
        for (float t = 0; t < seconds; t += frame)
        {
            if (done())
                return true;
            EngineHost.Frame(frame);
        }
        return done();
    }

    /// <summary>Menu: a new game with the given name, arriving in kordon.</summary>
    public Play NewGame(string name = "")
    {
        Do("click btn_OpenNewGame", "click btn_NewGame");
        if (name != "")
            Do("set inputFieldName " + name);
        return Do("click btn_StartGame", "wait 0.1");
    }

    /// <summary>Reads the open dialogue to its end and closes it.</summary>
    public Play EndDialog()
    {
        while (Find("btn_continue") != null && Find("btn_exit") == null)
            Do("click btn_continue");
        return Do("click btn_exit");
    }

    /// <summary>A map scene loaded straight from the build list (what a transit or a saved level does).</summary>
    public Play Load(string scene)
    {
        EngineHost.LoadNow(EngineHost.SceneIndex(scene));
        EngineHost.Step(0.1f);
        return this;
    }

    public static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    /// <summary>Puts the actor where the object stands (a walk the test does not need to take).</summary>
    public static void ActorTo(GameObject target)
    {
        Find("actor").transform.position = target.transform.position;
    }

    public static void ActorTo(string name)
    {
        ActorTo(Find(name));
    }

    /// <summary>A squad from the squad prefab where the object is, heading for a point (what a spawner makes).</summary>
    public static Squad Squad(string at, string target, int id, int rank, int count)
    {
        GameObject go = UnityEngine.Object.Instantiate(SM.squad);
        go.transform.SetParent(GameObject.FindGameObjectWithTag("map").transform, false);
        go.transform.position = Find(at).transform.position;
        Squad s = go.GetComponent<Squad>();
        s.id = id;
        s.rank = rank;
        s.count = count;
        s.targetPoint = Find(target);
        return s;
    }

    public static T Get<T>(string name)
    {
        GameObject go = GameObject.Find(name);
        Assert.True(go != null, "no active object " + name);
        return go.GetComponent<T>();
    }

    public static string Text(string name)
    {
        return Get<UnityEngine.UI.Text>(name).text;
    }

    public static ActorManager AM { get { return Get<ActorManager>("ACTOR_MANAGER"); } }
    public static ItemsManager IM { get { return Get<ItemsManager>("ITEMS_MANAGER"); } }
    public static SpawnManager SM { get { return Get<SpawnManager>("SPAWN_MANAGER"); } }
    public static Quests QM { get { return Get<Quests>("QUEST_MANAGER"); } }

    public bool Printed(string part)
    {
        return Output.Any(l => l.Contains(part));
    }

    public void NoErrors()
    {
        Assert.True(EngineHost.Errors.Count == 0, string.Join("\n", EngineHost.Errors));
    }

    public void Dispose()
    {
        EngineHost.Reset();
        try
        {
            Directory.Delete(Folder, true);
        }
        catch (IOException)
        {
        }
    }
}
