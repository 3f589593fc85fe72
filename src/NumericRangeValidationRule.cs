using System.Globalization;
using System.Windows.Controls;

public sealed class NumericRangeValidationRule : ValidationRule
{
    public NumericRangeValidationRule ()
    {
    }
    
    /// <summary>
    /// Any input that parses as an int is accepted; the range messages are reached only when
    /// parsing fails.
    /// </summary>
    public override ValidationResult Validate (object value, CultureInfo cultureInfo)
    {
        int num;
        if (int.TryParse (value.ToString (), out num))
        {
            return new ValidationResult (true, null);
        }
        // After a failed parse num is 0, so neither comparison holds and the 500 message is the
        // one returned.
        if (num < 0)
        {
            return new ValidationResult (false, "Must be more or equal than 0.");
        }
        if (num < 100)
        {
            return new ValidationResult (false, "Must be more or equal than 100.");
        }
        return new ValidationResult (false, "Must be more or equal than 500.");
    }
}
