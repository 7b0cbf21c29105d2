/*
 * Lets a boolean target property be bound to an enum-valued source. Convert reports whether the
 * source value equals the member named by the string converter parameter, and ConvertBack turns
 * true back into that member. A parameter that is not a string yields UnsetValue in both
 * directions.
 */
using System;
using System.Windows.Data;

namespace QualeNia.View.Converter
{
    /// <summary>
    /// 列挙型の値から真偽値へ変換するコンバーター
    /// </summary>
    public class EnumToBooleanConverter : IValueConverter
    {
        /// <summary>
        /// 列挙型の値から真偽値への変換
        /// </summary>
        /// <param name="value">変換対象の列挙型の値</param>
        /// <param name="targetType">変換後のデータ型</param>
        /// <param name="parameter">変換に利用するパラメータ</param>
        /// <param name="culture">カルチャー</param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string enumString = parameter as string;
            if (enumString == null)
            {
                return System.Windows.DependencyProperty.UnsetValue;
            }

            // パラメータで指定した文字列が、変換元の列挙型に定義されているか
            if (!Enum.IsDefined(value.GetType(), enumString))
            {
                // Names are matched case-sensitively. With a BodyType value of Normal, parameter
                // "Normal" gives true, "DownloadLink" gives false, and "normal" reaches this
                // UnsetValue.
                return System.Windows.DependencyProperty.UnsetValue;
            }

            // パラメータで指定した文字列を、変換元の列挙型に変換する
            object enumValue = Enum.Parse(value.GetType(), enumString);

            // 変換元の列挙型と、パラメータの指定変換した値を比較
            return value.Equals(enumValue);
        }

        /// <summary>
        /// 真偽値から列挙型の値への変換
        /// </summary>
        /// <param name="value">変換対象の真偽値</param>
        /// <param name="targetType">変換後のデータ型</param>
        /// <param name="parameter">変換に利用するパラメータ</param>
        /// <param name="culture">カルチャー</param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string enumString = parameter as string;
            if (enumString == null)
            {
                return System.Windows.DependencyProperty.UnsetValue;
            }

            // 変換対象の値が、Falseだった場合は UnsetValue を返す
            if ((bool)value == false)
            {
                // A false value never produces an enum member. Only true yields
                // Enum.Parse(targetType, parameter), and no IsDefined test precedes it as in
                // Convert.
                return System.Windows.DependencyProperty.UnsetValue;
            }

            // パラメータで指定した文字列を、変換先の列挙型に変換する
            return Enum.Parse(targetType, enumString);
        }
    }
}
