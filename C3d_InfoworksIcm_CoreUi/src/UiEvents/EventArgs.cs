namespace C3d_InfoworksIcm_CoreUi.UiEvents;

/// <summary>
/// Event data that carries one value.
/// </summary>
public class EventArgs<T> : EventArgs
{
    public T Value { get; }

    public EventArgs(T value)
    {
        Value = value;
    }
}
