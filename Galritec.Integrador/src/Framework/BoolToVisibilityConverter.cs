using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace Galritec.Integrador.Framework
{
   
    /// <summary>
    /// Converte a exibição do elemento de acordo com o valor informado
    /// </summary>
    public class BoolToVisibilityConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// Valor boleano
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Despite the class name, this returns the negated boolean, not a Visibility value, so
            // it is meant for bindings that need the inverse of a flag.
            if (value is Boolean)
            {
                return !(Boolean)value;
            }
            // Anything that is not a boolean, including null, is passed through unchanged.
            return value;
        }

        /// <summary>
        /// Valor boleano
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // ConvertBack negates as well, so a two-way binding round-trips: true becomes false
            // and back to true.
            if (value is Boolean)
            {
                return !(Boolean)value;
            }
            // Non-boolean input is returned as is, the same as in Convert.
            return value;
        }
    }
}
