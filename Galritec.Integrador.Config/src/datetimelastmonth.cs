/*
 * Converter that ignores its input, parameter and culture. Convert returns the local date thirty
 * days back at midnight, and ConvertBack returns null.
 */
using System;
using System.Windows.Data;

namespace Galritec.Integrador.Config
{
    public class DateTimeLastMonth : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            DateTime dtValue;
            dtValue = DateTime.Now;
            // This steps back thirty days, not one calendar month: called at 10:00 on the 31st of
            // a 31-day month, it returns the 1st of that month at 00:00.
            dtValue = dtValue.AddDays(-30);
            return dtValue.Date;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
