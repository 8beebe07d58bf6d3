/*
 * Validates a bound value as an email address during WPF data binding; it reports an error only
 * for a non-empty string that misses the pattern.
 */
#nullable disable
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Controls;

namespace DalvoZa.Popup.Host.Runtime
{
    public class EmailValidationRule : ValidationRule
    {
        public EmailValidationRule()
        { }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)

        {
            var str = value as string;
            if (str != null && str.Length > 0 &&
                !Regex.IsMatch((string)value, "^[a-zA-Z][\\w\\.-]*[a-zA-Z0-9]@[a-zA-Z0-9][\\w\\.-]*[a-zA-Z0-9]\\.[a-zA-Z][a-zA-Z\\.]*[a-zA-Z]$"))
                return new ValidationResult(false,
                  "Incorrect email format");
            return new ValidationResult(true, null);
        }
    }
}
