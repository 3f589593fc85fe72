/*
 * A typed value whose content can be neither read nor written, since both accessors throw
 * InvalidOperationException.
 */
using System;

internal abstract class OpaqueValue : TypedValue
{
	public OpaqueValue(int size)
		: base(size)
	{
	}

	public override object GetValue()
	{
		throw new InvalidOperationException();
	}

	public override void SetValue(object value)
	{
		throw new InvalidOperationException();
	}
}
