/*
 * Event argument type that carries no data beyond EventArgs.
 */
using System;

public sealed class EmptyEventArgs : EventArgs
{
    public EmptyEventArgs()
    {
    }
}
