/*
 * Event argument type that carries no data beyond EventArgs itself.
 */
using System;

public sealed class EmptyEventArgs : EventArgs
{
}
