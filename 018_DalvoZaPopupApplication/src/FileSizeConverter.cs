/*
 * Formats a bound value as a file size: the value's text is parsed as a byte count, divided by
 * 1024 while it stays above 1024, and paired with a localized unit label.
 */
using DalvoZa.Common;
using System;
using System.Globalization;
using System.Text;
using System.Windows.Data;

namespace DalvoZa.Popup.Application
{
    public class FileSizeConverter : ValueConverterBase, IValueConverter
    {
        #region IValueConverter Members

        public FileSizeConverter()
        {

        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string strSize = null;
            // A null value yields null, and text that does not parse as a number is returned
            // unchanged.
            if(value != null) {
                strSize = value.ToString();
                
                double dnumFileSize = 0;
                if (double.TryParse(strSize, out dnumFileSize))
                {
                    // Unit labels in ascending order, each with a leading space; the index reached
                    // equals the number of divisions by 1024 done so far.
                    string[] arr = new string[] { " " + ResourceManager.Instance.GetString("Bytes"), " " + ResourceManager.Instance.GetString("KiloBytes"), " " + ResourceManager.Instance.GetString("MegaBytes"), " " + ResourceManager.Instance.GetString("GigaBytes") };

                    int i = 0;
                    strSize = dnumFileSize.ToString("0", System.Threading.Thread.CurrentThread.CurrentCulture) + arr[i++];

                    // Example: 1536000 gives "1536000 Bytes", then "1500.00 KiloBytes", then "1.46
                    // MegaBytes"; exactly 1024 stays in bytes because the test is strict, and the
                    // index bound stops at the gigabyte label.
                    while (dnumFileSize > 1024 && i < arr.Length)
                    {
                        dnumFileSize = dnumFileSize / 1024;
                        strSize = dnumFileSize.ToString("0.00", System.Threading.Thread.CurrentThread.CurrentCulture) + arr[i++];
                    }
                }
            }
            

            return strSize;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
