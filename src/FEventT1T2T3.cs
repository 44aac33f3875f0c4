/*
 * An event with three arguments (EventManager); see FEvent.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The three-argument form of FEvent&lt;T&gt;: handlers run in the order they were added, each with
/// the same three arguments. They run from FEvent.Live's copy, so a handler may add or remove
/// handlers without upsetting the loop.
/// </summary>
public class FEvent<T1, T2, T3>
{
    private readonly List<Action<T1, T2, T3>> handlers = new List<Action<T1, T2, T3>>();

    public void AddEventHandler(Action<T1, T2, T3> handler)
    {
        handlers.Add(handler);
    }

    public void RemoveEventHandler(Action<T1, T2, T3> handler)
    {
        handlers.Remove(handler);
    }

    public void BroadCastEvent(T1 arg1, T2 arg2, T3 arg3)
    {
        foreach (Action<T1, T2, T3> handler in FEvent.Live(handlers))
        {
            handler(arg1, arg2, arg3);
        }
    }
}
