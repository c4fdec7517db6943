// Starts each test as a new run of the app: the scripts' static fields and the saved progress
// cleared, the scenes registered as the example registers them, "StartScreen" loaded. The
// stand-in's state is static, as Unity's is, so the tests run one at a time.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
    public static StringWriter Output;

    public static void NewRun(params (string Key, int Value)[] saved)
    {
        var statics = typeof(GUIControls).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic));
        foreach (var field in statics.Where(f => !f.IsLiteral && !f.IsInitOnly))
        {
            field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        }
        PlayerPrefs.DeleteAll();
        foreach (var (key, value) in saved)
        {
            PlayerPrefs.SetInt(key, value);
        }
        Time.timeScale = 1;
        Social.Active = new Local();
        PlayGamesPlatform.Instance.BestScores.Clear();
        Host.Quit = false;
        Output = new StringWriter();
        Console.SetOut(Output);
        Scenes.Register();
        Host.Load("StartScreen");
        Host.RunFrame();
    }

    // From the start screen into a run of Level1 with the selected weapon and the first open gang.
    public static void Play()
    {
        Do("click PlayButton", "click SelectGangPlay", "wait 0.05", "click StartScreenPlay", "wait 0.05");
    }

    public static void Do(params string[] commands)
    {
        foreach (var command in commands)
        {
            Commands.Execute(command);
        }
    }

    public static GameObject Object(string name) => Host.Objects().First(o => o.name == name);

    public static string Text(string name) => Object(name).GetComponentInChildren<Text>().text;

    public static bool Shown(string name) => Host.Find(name) != null;

    public static T Script<T>(string name) => Object(name).GetComponent<T>();

    public static int Saved(string key) => PlayerPrefs.GetInt(key);

    public static int Count(string name) => Host.Objects().Count(o => o.name == name && o.activeInHierarchy);

    // Runs frames until the condition holds, for at most a minute of game time.
    public static void WaitUntil(Func<bool> condition)
    {
        for (int i = 0; i < 600 && !condition(); i++)
        {
            Do("wait 0.1");
        }
        Assert.True(condition());
    }

    // Steers level with the enemy and waits until it has fired at the player.
    public static void WaitForEnemyBullet(string enemy)
    {
        float x = Object(enemy).transform.position.x;
        Do("slide Slider " + x.ToString(System.Globalization.CultureInfo.InvariantCulture));
        WaitUntil(() => Host.Objects().Any(o => o.name == "Sphere (1)(Clone)" && o.transform.position.x == x));
    }

    // Two bumps into an enemy of the first gang take the player's last health.
    public static void Die()
    {
        WaitUntil(() => Count("1(Clone)") > 0);
        Do("bump Player 1(Clone)", "bump Player 1(Clone)", "wait 0.05");
    }

    // Shoots the enemy with the player's bullet until it dies.
    public static void Kill(string enemy)
    {
        Do("wait 0.05");
        var target = Object(enemy).GetComponent<EnemyScript>();
        while (target.EnemyTotals > 0)
        {
            Do("hit " + enemy + " Sphere(Clone)");
        }
        Do("wait 0.05");
    }
}
