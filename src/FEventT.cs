/*
 * An event with one argument (EventManager); see FEvent.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Keeps one-argument handlers in the order they were added. BroadCastEvent hands each the same
/// argument, looping over FEvent.Live's copy, which first drops the handlers of destroyed objects.
/// </summary>
public class FEvent<T>
{
    private readonly List<Action<T>> handlers = new List<Action<T>>();

    public void AddEventHandler(Action<T> handler)
    {
        handlers.Add(handler);
    }

    public void RemoveEventHandler(Action<T> handler)
    {
        handlers.Remove(handler);
    }

    public void BroadCastEvent(T arg)
    {
        foreach (Action<T> handler in FEvent.Live(handlers))
        {
            handler(arg);
        }
    }
}
