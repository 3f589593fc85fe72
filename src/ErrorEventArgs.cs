/*
 * Event-arguments type deriving from EventArgs that carries no data itself.
 */
using System;

public sealed class ErrorEventArgs : EventArgs
{
}
