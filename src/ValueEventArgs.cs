using System;

/// <summary>
/// Event arguments that carry one value.
/// </summary>
public sealed class ValueEventArgs<T> : EventArgs
{
    private T value;

    public ValueEventArgs(T value)
    {
        this.value = value;
    }

    public T GetValue()
    {
        return this.value;
    }
}
