/*
 * Binds an enum property to a boolean, for example one radio button per member, with the member
 * name given as the ConverterParameter.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace PWUtil.WPF.Classes.ValueConverter {

  public class EnumMatchToBooleanConverter : IValueConverter {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      bool result = false;
      if (value != null && parameter != null)
        result = value.ToString().Equals(parameter.ToString(), StringComparison.InvariantCultureIgnoreCase);
      return result;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      object result = null;
      // Only true converts back, to the member named by the parameter; false or null gives null.
      if (value != null && parameter != null && (bool)value)
        result = Enum.Parse(targetType, parameter.ToString());
      return result;
    }
  }
}
