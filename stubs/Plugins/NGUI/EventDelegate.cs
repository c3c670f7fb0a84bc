/*
 * Stand-in for the NGUI plug-in: EventDelegate, a callback that a widget keeps in its onClick, onChange
 * or onSubmit list and runs when the player clicks or the value changes.
 */
using System.Collections.Generic;

public class EventDelegate
{
    public delegate void Callback();

    private readonly Callback _callback;

    public EventDelegate(Callback call)
    {
        _callback = call;
    }

    public bool Execute()
    {
        if (_callback == null) return false;
        _callback();
        return true;
    }

    /// <summary>Runs every delegate of the list, in order; a callback may change the list meanwhile.</summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (var del in list.ToArray())
            if (del != null) del.Execute();
    }
}
