/*
 * Converter that ignores its input, parameter and culture. Convert returns yesterday's date at
 * midnight from the local clock, and ConvertBack returns null.
 */
using System;
using System.Windows.Data;

namespace Galritec.Integrador.Config
{
    public class DateTimeLastDay : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            DateTime dtValue;
            dtValue = DateTime.Now;
            dtValue = dtValue.AddDays(-1);
            // Called at 15:30 on the 10th, this returns the 9th at 00:00.
            return dtValue.Date;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
