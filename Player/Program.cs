// The player: the host's part. Loads the first scene (or the one named on the command line), runs
// frames in real time and, between frames, takes one press a line from standard input: the name or
// path of an object to tap, a key name, or an OnGUI button's label; "pause" and "resume" send the app to the
// background and back; a blank line waits a second.
// After each press it prints the screen. End of input quits, as the host does.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    static void Main(string[] args)
    {
        Scenes.Register();
        var presses = new BlockingCollection<string>();
        new Thread(() => { string line; while ((line = Console.ReadLine()) != null) presses.Add(line); presses.CompleteAdding(); }) { IsBackground = true }.Start();
        var clock = Stopwatch.StartNew();
        double last = 0, waitUntil = 0;
        SceneManager.LoadScene(args.Length > 0 ? args[0] : "OpenScene");
        while (!Host.QuitRequested)
        {
            double now = clock.Elapsed.TotalSeconds;
            Host.Frame((float)(now - last));
            last = now;
            if (now >= waitUntil && presses.TryTake(out string press))
            {
                if (press.Trim().Length == 0) waitUntil = now + 1;
                else Press(press.Trim());
            }
            else if (presses.IsCompleted && now >= waitUntil) break;
            Thread.Sleep(15);
        }
        Host.Quit();
    }

    static void Press(string press)
    {
        if (press == "pause" || press == "resume") Host.Pause(press == "pause");
        else if (Host.Tap(press)) { }
        else if (Enum.TryParse(press, true, out KeyCode key)) Host.PressKey(key);
        else Host.PressGUI(press);
        Host.Frame(0);
        Console.WriteLine("---- screen after " + press);
        foreach (GameObject go in Host.AllObjects)
        {
            if (go == null || !go.activeInHierarchy) continue;
            Text text = go.GetComponent<Text>();
            if (text != null && !string.IsNullOrEmpty(text.text)) Console.WriteLine(Path(go.transform) + ": " + text.text);
            if (go.GetComponent<Button>() != null) Console.WriteLine("[button] " + Path(go.transform));
            Toggle toggle = go.GetComponent<Toggle>();
            if (toggle != null) Console.WriteLine("[toggle] " + Path(go.transform) + (toggle.isOn ? " (on)" : " (off)"));
        }
    }

    static string Path(Transform t)
    {
        return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
    }
}
