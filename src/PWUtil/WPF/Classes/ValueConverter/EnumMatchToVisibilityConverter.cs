/*
 * Shows an element only while a bound enum value matches the member name given as the
 * ConverterParameter, so one element per member can share the same binding.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace PWUtil.WPF.Classes.ValueConverter {

  public class EnumMatchToVisibilityConverter : IValueConverter {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // A non-match yields Hidden rather than Collapsed, so the element keeps its layout space.
      Visibility result = Visibility.Hidden;
      // Names are compared without regard to case; a null value or parameter leaves the result
      // Hidden.
      if (value != null && parameter != null && value.ToString().Equals(parameter.ToString(), StringComparison.InvariantCultureIgnoreCase))
        result = Visibility.Visible;
      return result;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      object result = null;
      // Only Visible maps back to the enum named by the parameter. Anything else gives null.
      if (value != null && parameter != null && (Visibility)value == Visibility.Visible)
        result = Enum.Parse(targetType, parameter.ToString());
      return result;
    }
  }
}
