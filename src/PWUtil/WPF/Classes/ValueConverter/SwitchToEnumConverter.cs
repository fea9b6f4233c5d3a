/*
 * Abstract base for converters that map a bound value through XAML-declared cases onto a member of
 * the enum T, which a subclass fixes to a concrete enum.
 */
namespace PWUtil.WPF.Classes.ValueConverter {
  using System;
  using System.Collections.Generic;
  using System.Windows.Data;
  using System.Windows.Markup;
  using System.Globalization;

  [ContentProperty("Cases")]
  public abstract class SwitchToEnumConverter<T> : IValueConverter where T : struct, IConvertible {

    private List<SwitchConverterCase> _cases;
    public List<SwitchConverterCase> Cases { get { return _cases; } set { _cases = value; } }

    public SwitchToEnumConverter() {
      // The struct, IConvertible constraint still admits types such as int, so the enum check is
      // made at construction time.
      if (!typeof(T).IsEnum) {
        throw new ArgumentException("T must be an enumerated type");
      }

      _cases = new List<SwitchConverterCase>();
    }

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
      object result = null;
      if (value == null) {
        // Unlike SwitchConverter, this converter rejects null instead of treating it as empty
        // text.
        throw new ArgumentNullException("value");
      }

      if (_cases != null && _cases.Count > 0) {
        for (int i = 0; i < _cases.Count; i++) {
          SwitchConverterCase item = _cases[i];
          // When text is compared after upper-casing, so "on" matches "ON".
          if (value == item || value.ToString().ToUpper() == item.When.ToString().ToUpper()) {
            // Then is parsed without regard to case, so "warning" becomes the member Warning. With
            // no match the result is null, since there is no default case here.
            result = (T)Enum.Parse(typeof(T), item.Then.ToString(), true);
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
