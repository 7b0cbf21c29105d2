/*
 * One-way WPF converter that turns a total height into the height of one of three items. It
 * subtracts a larger margin when the reported OS version is 6.2 or a later 6.x.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Globalization;

namespace QualeNia
{
    public class ItemHeightConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            OperatingSystem os = Environment.OSVersion;
            // Example: 300 gives 94 in this branch and 98 in the else branch. The value must be a
            // boxed double, or the cast throws.
            if( os.Version.Major == 6 && os.Version.Minor >= 2)
            {
                return (double)value / 3 - 6; // 3分割して，左右にある余白分を-6する
            }
            else
            {
                return (double)value / 3 - 2; // 3分割して，左右にある余白分を-2する
            }
        }

        /// <summary>
        /// Only one-way bindings are supported; a two-way binding would throw here.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
