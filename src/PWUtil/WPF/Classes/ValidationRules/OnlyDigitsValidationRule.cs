/*
 * WPF binding validation rule that rejects input containing anything other than digits, '.' or
 * '-'; null or empty input passes.
 */
using System.Globalization;
using System.Windows.Controls;

namespace PWUtil.WPF.Classes.ValidationRules {

  public class OnlyDigitsValidationRule : ValidationRule
  {
    public override ValidationResult Validate(object value, CultureInfo cultureInfo)
    {
      var result = new ValidationResult(true, null);
      if (value != null && !string.IsNullOrEmpty(value.ToString()))
      {
        // The pattern matches any run of other characters, so "12.5" and "-3" pass while "1a" and
        // "1,5" fail.
        if ((new System.Text.RegularExpressions.Regex("[^0-9.-]+")).IsMatch(value.ToString()))
        {
          result = new ValidationResult(false, "Illegal Characters, Please Enter Numeric Value");
        }
      }

      return result;
    }
  }
}
