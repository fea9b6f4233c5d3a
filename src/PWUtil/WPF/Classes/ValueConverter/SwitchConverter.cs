/*
 * Maps a bound value to the Then of the first SwitchConverterCase whose When matches. The cases
 * are declared as XAML content through Cases, and the conversion runs one way only.
 */
namespace PWUtil.WPF.Classes.ValueConverter {
  using System;
  using System.Collections.Generic;
  using System.Windows.Data;
  using System.Windows.Markup;

  [ContentProperty("Cases")]
  public class SwitchConverter : IValueConverter
  {
    private List<SwitchConverterCase> _cases;
    public List<SwitchConverterCase> Cases { get { return _cases; } set { _cases = value; } }

    public SwitchConverter() {
      _cases = new List<SwitchConverterCase>();
    }

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
      object result = null;
      if (value == null) {
        // A null value is treated as empty text, so it can match a case whose When is empty.
        value = "";
      }

      if (_cases != null && _cases.Count > 0) {
        for (int i = 0; i < _cases.Count; i++) {
          SwitchConverterCase item = _cases[i];
          // The last case acts as a default when its When text is empty and is taken without
          // comparing; an empty When earlier in the list only matches an empty value.
          if (i == _cases.Count - 1 && item.When.ToString() == "")
          {
            result = item.Then;
            break;
          }
          // Matching compares upper-cased text, so "on" matches a When of "ON"; with no match the
          // result stays null.
          if (value == item || value.ToString().ToUpper() == item.When.ToString().ToUpper()) {
            result = item.Then;
            break;
          }
        }
      }

      return result;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
      throw new NotImplementedException();
    }
  }
}
