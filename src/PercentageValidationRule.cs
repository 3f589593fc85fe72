using System.Globalization;
using System.Windows.Controls;

public sealed class PercentageValidationRule : ValidationRule
{
    public PercentageValidationRule()
    {
    }

    public override ValidationResult Validate(object value, CultureInfo cultureInfo)
    {
        // Any value whose ToString parses as an int from 0 to 100 is accepted. The value must not be null, since
        // ToString is called on it.
        if (int.TryParse(value.ToString(), out var percentage))
        {
            if (percentage < 0)
                return new ValidationResult(false, ResourceStrings.GetString(1375894621));

            if (percentage > 100)
                return new ValidationResult(false, ResourceStrings.GetString(1375894654));

            return new ValidationResult(true, null);
        }

        return new ValidationResult(false, ResourceStrings.GetString(1375894680));
    }
}
