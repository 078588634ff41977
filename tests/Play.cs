/*
 * Shared steps for the tests. Start resets saved ints, time scale and held keys before loading a
 * scene, and Run feeds command lines one by one. The queries read object state, saved ints and the
 * captured console output. Shop and LevelScreen build on Start to reach deeper screens by clicking
 * through.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scenes through its own commands, from a fresh start.</summary>
public class Play
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test's console goes to a fresh buffer. The
    /// tests run one at a time because they share this console, the prefs and the loaded scene.
    /// </summary>
    protected readonly StringWriter output = new StringWriter();

    public Play() => Console.SetOut(output);

    protected static void Start(string scene, params (string key, int value)[] prefs)
    {
        PlayerPrefs.DeleteAll();
        foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
        // A paused test leaves time at 0.003, and keys still held would carry into the next test,
        // so both are reset.
        Time.timeScale = 1;
        Player.keys.Clear();
        Host.Load(scene);
    }

    /// <summary>From the main menu to the vehicle screen.</summary>
    protected static void Shop(params (string, int)[] prefs)
    {
        Start("Main Menu", prefs);
        // The loading screen clears after 1.5 s, so 1.6 s leaves the vehicle screen ready.
        Run("click MenuManager Play", "wait 1.6");
    }

    /// <summary>From the vehicle screen to the level screen.</summary>
    protected static void LevelScreen(params (string, int)[] prefs)
    {
        Shop(prefs);
        Run("click Canvas LoadCanvas Level", "wait 0.02");
    }

    protected static void Run(params string[] lines)
    {
        foreach (string line in lines) Host.Run(line);
    }

    /// <summary>
    /// A missing object counts as hidden instead of throwing.
    /// </summary>
    protected static bool Shown(string name) => Host.Find(name)?.activeInHierarchy == true;

    protected static string Text(string name) => Host.Find(name).GetComponent<UnityEngine.UI.Text>().text;

    protected static bool Clickable(string name) => Host.Find(name).GetComponent<UnityEngine.UI.Button>().interactable;

    protected static Vector3 At(string name) => Host.Find(name).transform.position;

    protected static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>
    /// An unset key reads as 0.
    /// </summary>
    protected static int Pref(string key) => PlayerPrefs.GetInt(key);

    /// <summary>
    /// Counts by splitting: text printed twice splits the output into three pieces, giving 2.
    /// </summary>
    protected int Count(string printed) => output.ToString().Split(printed).Length - 1;
}
