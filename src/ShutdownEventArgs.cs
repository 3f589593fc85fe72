/*
 * Carries no data beyond EventArgs; only its type sets its events apart.
 */
using System;

public sealed class ShutdownEventArgs : EventArgs
{
}
