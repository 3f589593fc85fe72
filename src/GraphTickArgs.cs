using System;

public sealed class GraphTickArgs : EventArgs
{
}
