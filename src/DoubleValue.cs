using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using static System.Reflection.BindingFlags;

internal sealed class DoubleValue : TypedValue
{
    private double value;

    public DoubleValue() : base(11)
    {
    }

    public double GetValue2()
    {
        return value;
    }

    public void SetValue(double newValue)
    {
        value = newValue;
    }

    [SpecialName]
    public override object GetValue()
    {
        return GetValue2();
    }

    [SpecialName]
    public override void SetValue(object newValue)
    {
        SetValue(Convert.ToDouble(newValue));
    }

    public override TypedValue Clone()
    {
        DoubleValue copy = new DoubleValue();
        copy.SetValue(value);
        copy.SetValueType(ValueType());
        return copy;
    }

    public override TypedValue Add(TypedValue other)
    {
        // The value type is copied before the switch, so an unknown code or a failed cast leaves
        // it changed while the value stays old.
        SetValueType(other.ValueType());
        // Size() acts as the type code. Each case casts to one specific subclass, so a code paired
        // with a different class throws InvalidCastException.
        switch (other.Size())
        {
            case 11:
                SetValue(((DoubleValue)other).GetValue2());
                break;

            case 24:
                SetValue(((DoubleValue2)other).bpf());
                break;

            case 23:
                SetValue(((ByteValue)other).ash());
                break;

            case 20:
                SetValue(((BoolValue)other).bvm());
                break;

            case 15:
                SetValue(((FloatValue)other).cda());
                break;

            case 26:
                SetValue(((StringValue)other).cnm());
                break;

            case 18:
                SetValue(((ByteValue2)other).cns());
                break;

            case 9:
                SetValue(((CharValue)other).bru());
                break;

            case 21:
                SetValue(((TimeSpanValue)other).bxf());
                break;

            case 17:
                SetValue(((DateTimeValue)other).caf());
                break;

            case 7:
                // Decimal to double conversion can lose precision.
                SetValue((double)((DecimalValue)other).cmn());
                break;

            default:
                throw new ArgumentOutOfRangeException();
        }
        return this;
    }
}
