// Starts the game as the player does (the same scenes, a fresh persistent folder, the data server on
// 127.0.0.1) and drives it with frames and taps. Static state is shared, so tests run one at a time.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class GameRun : IDisposable
{
    public readonly string Folder;
    public readonly string ServerFolder;
    public readonly List<string> Log = new List<string>();
    Process server;

    /// served: the data server's folder (Version.txt "1" and nothing else when not given).
    public GameRun(string scene = "OpenScene", string folder = null, string served = null)
    {
        Folder = folder ?? NewDevice("");
        ServerFolder = served ?? Directory.CreateTempSubdirectory("muscledata").FullName;
        if (served == null) File.WriteAllText(Path.Combine(ServerFolder, "Version.txt"), "1");
        int port = FreePort();
        Environment.SetEnvironmentVariable("MUSCLE_DATA_PORT", port.ToString());
        server = Process.Start(new ProcessStartInfo("dotnet", $"\"{Path.Combine(AppContext.BaseDirectory, "DataServer.dll")}\" {port} \"{ServerFolder}\"") { RedirectStandardOutput = true });
        server.StandardOutput.ReadLine();
        Host.Reset();
        Application.persistentDataPath = Folder;
        Application.logMessageReceived += OnLog;
        Scenes.Register();
        SceneManager.LoadScene(scene);
        if (scene == "OpenScene") Until(() => SceneManager.GetActiveScene().name == "GameScene", 30);
        if (SceneManager.GetActiveScene().name == "GameScene") Until(() => TimerCenter.Instance.getTime, 10);
    }

    void OnLog(string condition, string stackTrace, LogType type)
    {
        lock (Log) Log.Add(type + ": " + condition);
    }

    public List<string> Exceptions => Log.Where(l => l.StartsWith("Exception")).ToList();

    /// Runs frames of the given step for the given game seconds.
    public void Run(float seconds, float step = 0.1f)
    {
        for (float t = 0; t < seconds - 1e-4f; t += step) Host.Frame(step);
    }

    /// Runs frames (waiting for the network between them) until the condition holds.
    public void Until(Func<bool> condition, float seconds, float step = 0.1f)
    {
        var clock = Stopwatch.StartNew();
        while (!condition())
        {
            Assert.True(clock.Elapsed.TotalSeconds < seconds, "timed out; log:\n" + string.Join("\n", Log.TakeLast(20)));
            Host.Frame(step);
            Thread.Sleep(2);
        }
    }

    public void Tap(string nameOrPath)
    {
        Assert.True(Host.Tap(nameOrPath), "cannot tap " + nameOrPath);
        Host.Frame(0.02f);
    }

    /// The objects of that name, or whose path ends with it ("row/child": list rows share their children's names).
    static List<GameObject> Named(string nameOrPath) => Host.AllObjects.Where(g => g.name == nameOrPath || PathOf(g.transform).EndsWith("/" + nameOrPath)).ToList();

    static string PathOf(Transform t) => t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;

    public static T Find<T>(string nameOrPath) where T : Component
    {
        List<GameObject> named = Named(nameOrPath);
        return (named.FirstOrDefault(g => g.activeInHierarchy) ?? named.First()).GetComponent<T>();
    }

    public static string TextOf(string nameOrPath) => Find<Text>(nameOrPath).text;

    public static bool Shown(string nameOrPath) => Named(nameOrPath).Any(g => g.activeInHierarchy);

    /// The texts of the floating tips on the screen.
    public static List<string> Tips() => Host.AllObjects.Where(g => g.activeInHierarchy && g.GetComponent<TipItem>() != null)
        .Select(g => g.GetComponent<TipItem>().showInfoText.text).ToList();

    /// A fresh folder whose save holds the given values and, as a new device has them, the values that GlobalData
    /// loads with its static value as the default (the tests share one process, so the statics hold the last game's).
    static string NewDevice(string save)
    {
        string folder = Directory.CreateTempSubdirectory("muscle").FullName;
        File.WriteAllText(Path.Combine(folder, "PlayerPrefs.json"),
            "{" + save + "\"addMuscleTotalUpValue\": 0.0, \"i_UnLockScreenNumber\": 0, \"jileiMoneyCount\": 0}");
        return folder;
    }

    /// A player past the tutorial (which hides MainUI).
    public static GameRun Played() => new GameRun("OpenScene", NewDevice("\"IS_SHOW_TUTORIAL\": 1, "));

    /// Quits as the player does, lets edit change what was saved (time stamps), and starts again on the same folder.
    public GameRun Restart(Action edit = null)
    {
        Host.Quit();
        edit?.Invoke();
        PlayerPrefs.Save();
        Dispose();
        return new GameRun("OpenScene", Folder, ServerFolder);
    }

    public void StopServer()
    {
        try { server.Kill(); server.WaitForExit(); } catch (InvalidOperationException) { }
    }

    public void Dispose()
    {
        Application.logMessageReceived -= OnLog;
        StopServer();
    }

    static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }
}
