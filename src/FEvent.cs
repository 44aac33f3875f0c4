/*
 * An event without arguments (EventManager). Handlers run in the order they were added; a handler
 * whose object has been destroyed (a panel of an unloaded scene) is dropped instead of called.
 */
using System;
using System.Collections.Generic;

public class FEvent
{
    private readonly List<Action> handlers = new List<Action>();

    public void AddEventHandler(Action handler)
    {
        handlers.Add(handler);
    }

    public void RemoveEventHandler(Action handler)
    {
        handlers.Remove(handler);
    }

    public void BroadCastEvent()
    {
        foreach (Action handler in Live(handlers))
        {
            handler();
        }
    }

    /// <summary>
    /// Drops the handlers of destroyed objects and returns a copy, so handlers may add or remove
    /// handlers while the event runs.
    /// </summary>
    public static List<TAction> Live<TAction>(List<TAction> handlers) where TAction : Delegate
    {
        handlers.RemoveAll(handler => handler.Target is UnityEngine.Object target && target == null);
        return new List<TAction>(handlers);
    }
}
