/*
 * Event arguments that carry no data beyond EventArgs.
 */
using System;

public sealed class EmptyEventArgs2 : EventArgs
{
    public EmptyEventArgs2()
    {
    }
}
