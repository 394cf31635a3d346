/*
 * Extension methods that raise an event through a null-conditional invoke, so callers need not
 * check for subscribers. The overloads send EventArgs.Empty, wrap a raw value in a new
 * EventArgs<T>, or pass through args built by the caller.
 */
using System;

namespace C3d_InfoworksIcm_CoreUi.UiEvents;

public static class EventRaiser
{
    public static void Raise(this EventHandler handler, object sender)
    {
        handler?.Invoke(sender, EventArgs.Empty);
    }

    public static void Raise<T>(this EventHandler<EventArgs<T>> handler, object sender, T value)
    {
        handler?.Invoke(sender, new EventArgs<T>(value));
    }

    public static void Raise<T>(this EventHandler<T> handler, object sender, T value) where T : EventArgs
    {
        handler?.Invoke(sender, value);
    }

    public static void Raise<T>(this EventHandler<EventArgs<T>> handler, object sender, EventArgs<T> value)
    {
        handler?.Invoke(sender, value);
    }
}
