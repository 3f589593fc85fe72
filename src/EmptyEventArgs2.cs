/*
 * Defines an event-args type with no data, for events that only signal.
 */
using System;

public sealed class EmptyEventArgs2 : EventArgs
{
}
