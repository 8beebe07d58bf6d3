/*
 * WPF value converter that shows an element when the bound ActivityDispatch is not a valid file
 * and hides it when it is; any other value, null included, yields Visible.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;


using DalvoZa.Data;
namespace DalvoZa.Popup.Application
{
    public class  FileVisibilityConverter : ValueConverterBase, IValueConverter
    {
        public FileVisibilityConverter():base()
        {
        }

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is ActivityDispatch)
            {
                ActivityDispatch dispatch1 = (ActivityDispatch) value;
                // Hidden keeps the element's layout space, unlike Collapsed.
                if (!dispatch1.IsValidFile) return Visibility.Visible;
                else return Visibility.Hidden;
            }
            return Visibility.Visible;
        }

        /// <summary>
        /// Always throws, so this converter only works in one-way bindings.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
