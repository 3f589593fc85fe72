/// <summary>
/// Base for values that carry a fixed size and an optional recorded type. Wrap returns an existing
/// TypedValue unchanged. Otherwise it takes the type from the value when none is given, or returns
/// a DecimalValue when both are null. It then normalizes the type with TypeHelper.bqq and switches
/// on the code from TypeHelper.bqu to pick a subclass. Finally it stores the value with SetValue.
/// </summary>
internal abstract class TypedValue
{
	private readonly int _size;

	private System.Type _valueType;

	public abstract object GetValue();

    public abstract void SetValue(object p0);

	public abstract TypedValue Add(TypedValue p0);

	public abstract TypedValue Clone();

	protected TypedValue(int size)
	{
		_size = size;
	}

	public static TypedValue Wrap(object value, System.Type type)
	{
		TypedValue typedValue = value as TypedValue;
		if (typedValue != null)
		{
			return typedValue;
		}
		if (type == null)
		{
			if (value != null)
			{
				type = value.GetType();
			}
			else
			{
				return new DecimalValue();
			}
		}
		type = TypeHelper.bqq(type);
		int num = TypeHelper.bqu(type);
		switch (num)
		{
		case 2:
			typedValue = new BooleanValue();
			break;
		case 11:
			typedValue = new DoubleValue();
			break;
		case 24:
			typedValue = new DoubleValue2();
			break;
		case 19:
			typedValue = new GuidValue();
			break;
		case 4:
			typedValue = new Int16Value();
			break;
		case 17:
			typedValue = new DateTimeValue();
			break;
		case 21:
			typedValue = new TimeSpanValue();
			break;
		case 9:
			typedValue = new CharValue();
			break;
		case 26:
			typedValue = new StringValue();
			break;
		case 15:
			typedValue = new FloatValue();
			break;
		case 20:
			typedValue = new BoolValue();
			break;
		case 23:
			typedValue = new ByteValue();
			break;
		case 18:
			typedValue = new ByteValue2();
			break;
		case 22:
			typedValue = new UInt32Value();
			break;
		case 14:
			typedValue = new StringValue2();
			break;
		case 7:
			typedValue = new DecimalValue();
			// The type of the value is recorded unless it is exactly TypeHelper.bqi.
			if (value != null && value.GetType() != TypeHelper.bqi)
			{
				typedValue.SetValueType(value.GetType());
			}
			break;
		case 5:
			typedValue = new SByteValue();
			break;
		case 10:
		{
			// Enum values are built directly, from the value or from a default instance of the
			// type, and returned without SetValue.
			System.Enum enumValue = ((value == null) ? ((System.Enum)System.Activator.CreateInstance(type)) : ((System.Enum)System.Enum.ToObject(type, value)));
			typedValue = new EnumValue(enumValue);
			return typedValue;
		}
		case 0:
		{
			DecimalValue decimalValue = new DecimalValue();
			decimalValue.SetValueType(type);
			typedValue = decimalValue;
			break;
		}
		case 25:
			// A null value becomes a default instance unless the type equals TypeHelper.bqm. A
			// value of another type is converted, and a failed conversion keeps the original
			// value.
			if (value == null)
			{
				if (type != TypeHelper.bqm)
				{
					value = System.Activator.CreateInstance(type);
				}
			}
			else if (value.GetType() != type)
			{
				try
				{
					value = System.Convert.ChangeType(value, type);
				}
				catch
				{
				}
			}
			typedValue = new ConvertibleValue(value);
			return typedValue;
		default:
			typedValue = new DecimalValue();
			break;
		}
		// A null value leaves the new instance unset.
		if (value != null)
		{
			typedValue.SetValue(value);
		}
		return typedValue;
	}

	public int Size()
	{
		return _size;
	}

	public System.Type ValueType()
	{
		return _valueType;
	}

	public void SetValueType(System.Type valueType)
	{
		_valueType = valueType;
	}
}
