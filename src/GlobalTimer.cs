/*
 * Runs an action once after a delay, counted in the frame loop. By default the delay is real time
 * (ignoreTimeScale); false counts game time, as Time.deltaTime does, for callers that time
 * themselves with Time.deltaTime (ImageSwitchAnimation) or belong to the game's flow (StatePanel,
 * PlaceInfo). Timers live with the timer object, so a scene change drops them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GlobalTimer : MonoSingleton<GlobalTimer>
{
    private class Timer
    {
        public float time;
        public Action action;
        public bool ignoreTimeScale;
    }

    private readonly List<Timer> timers = new List<Timer>();

    public void AddTimer(float delay, Action action, bool ignoreTimeScale = true)
    {
        timers.Add(new Timer { time = delay, action = action, ignoreTimeScale = ignoreTimeScale });
    }

    void Update()
    {
        foreach (Timer timer in timers.ToArray())
        {
            timer.time -= timer.ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
            if (timer.time <= 0)
            {
                timers.Remove(timer);
                timer.action();
            }
        }
    }
}
