/*
 * Turns a bound string id into display text through the shared TranslationManager; a value that
 * isn't a string reaches it as null.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace HealthCheck.Infrastructure.Localization
{
    /// <summary>
    /// MainWindow.xaml의 "localization" : 바인딩된 문자열 id를 현재 언어의 문자열로 바꿈.
    /// </summary>
    public class LocalizationConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return TranslationManager.Instance.Translate(value as string);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Conversion runs one way only, so a binding that uses it must not write back.
            throw new NotSupportedException();
        }
    }
}
