using System;
using System.Globalization;
using System.Windows.Data;

namespace DalvoZa.Popup.Application
{
    /// <summary>
    /// The current time for bindings in XAML (the date picker style in App.xaml starts its
    /// calendar at it).
    /// </summary>
    public class DateTimeProvider
    {
        public static readonly DateTimeProvider Instance = new DateTimeProvider();

        public DateTime CurrentDateTime
        {
            get { return DateTime.Now; }
        }
    }

    /// <summary>
    /// A date and time to its date, moved by the number of days given as parameter ("-1" is the
    /// day before).
    /// </summary>
    public class DateTimeToDateConverter : ValueConverterBase, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is DateTime))
                return value;
            int days = 0;
            if (parameter != null)
                int.TryParse(parameter.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out days);
            return ((DateTime)value).Date.AddDays(days);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
