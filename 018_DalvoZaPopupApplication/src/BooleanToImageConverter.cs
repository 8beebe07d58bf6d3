using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace DalvoZa.Popup.Application
{
    /// <summary>
    /// A bool to one of two images of /resources/Images (the colour and duplex overrides of an
    /// activity row).
    /// </summary>
    public class BooleanToImageConverter : ValueConverterBase, IValueConverter
    {
        public string TrueImage { get; set; }

        public string FalseImage { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is bool))
                return DependencyProperty.UnsetValue;
            string image = (bool)value ? TrueImage : FalseImage;
            return new BitmapImage(new Uri(ResourceManager.Instance.GetIconSourceEx(image), UriKind.Relative));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
