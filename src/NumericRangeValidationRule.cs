using System.Globalization;
using System.Windows.Controls;

public sealed class NumericRangeValidationRule : ValidationRule
{
    public NumericRangeValidationRule ()
    {
    }
    
    /// <summary>
    /// Input must parse as an int and be at least 500; the range messages report which bound
    /// was not met.
    /// </summary>
    public override ValidationResult Validate (object value, CultureInfo cultureInfo)
    {
        int num;
        if (!int.TryParse (value.ToString (), out num))
        {
            return new ValidationResult (false, "Must be more or equal than 500.");
        }
        if (num < 0)
        {
            return new ValidationResult (false, "Must be more or equal than 0.");
        }
        if (num < 100)
        {
            return new ValidationResult (false, "Must be more or equal than 100.");
        }
        if (num < 500)
        {
            return new ValidationResult (false, "Must be more or equal than 500.");
        }
        return new ValidationResult (true, null);
    }
}
