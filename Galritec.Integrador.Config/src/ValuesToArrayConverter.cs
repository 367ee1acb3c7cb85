using System;
using System.Globalization;
using System.Windows.Data;

namespace Galritec.Integrador.Config
{
    /// <summary>
    /// Hands a MultiBinding's values on as one object[] (e.g. the sale comparison's store list and
    /// two dates); one-way only.
    /// </summary>
    public class ValuesToArrayConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return values.Clone();
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
