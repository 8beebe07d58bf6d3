/*
 * Turns a bound ActivityDispatch into an icon for display, as a one-way WPF value converter.
 * Convert reduces the item's local path to a bare file name, GetIconFile maps that name to an icon
 * file name, and Convert loads it as a BitmapImage from the relative "Resources/Images/" folder.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Threading;
using DalvoZa.Data;
using System.Windows.Media.Imaging;


namespace DalvoZa.Popup.Application
{

    public class ConvertFileImage : ValueConverterBase, IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The default icon is kept when the value is not an ActivityDispatch or has no local
            // path.
            String img = "file-default.png";
            ActivityDispatch currDocument = value as ActivityDispatch;
            if (currDocument != null && !string.IsNullOrEmpty(currDocument.LocalFilePath))
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(currDocument.LocalFilePath);
                // FileInfo.Name drops the directory, so only the file name is matched. For
                // example, "C:\jobs\plan.dwg.bak" gives "plan.dwg.bak", whose ".dwg" sits past
                // index 0, so it gets the autocad icon.
                img = GetIconFile(fi.Name);
            }
     
            if (string.IsNullOrEmpty(img) == true)
                return null;

            String strPath = "Resources/Images/" + img;
            ImageSource convertedImage;
            convertedImage = new BitmapImage(new Uri(strPath, UriKind.Relative));
            return convertedImage;
        }
        
        private string GetIconFile(string strDoc)
        {
            string _strFile = "file-default.png";
            try
            {
                if (string.IsNullOrEmpty(strDoc) == true)
                    return _strFile;

                // The tests run in order and the first match wins. EndsWith and StartsWith here
                // are case-sensitive, so "Report.DOCX" falls through to the default icon.
                if (strDoc.EndsWith(".doc") || strDoc.EndsWith(".docx"))
                    _strFile = "word.png";
                else if (strDoc.EndsWith(".xls") || strDoc.EndsWith(".xlsx"))
                    _strFile = "excel.png";
                else if (strDoc.EndsWith(".ppt") || strDoc.EndsWith(".pptx"))
                    _strFile = "p-point.png";
                else if (strDoc.StartsWith("outbind://") || strDoc.StartsWith("microsoft office outlook"))
                    _strFile = "outlook.png";
                else if (strDoc.EndsWith(".pdf") || strDoc.EndsWith(".ps"))
                    _strFile = "pdf.png";
                else if (strDoc.EndsWith(".psd"))
                    _strFile = "photoshop.png";
                else if (strDoc.EndsWith(".ai"))
                    _strFile = "a-illustrator.png";
                else if (strDoc.EndsWith(".indd"))
                    _strFile = "i-design.png";
                else if (strDoc.EndsWith(".plt") || strDoc.EndsWith(".000") || strDoc.IndexOf(".dwg") > 0 || strDoc.IndexOf("model (") > 0)
                    _strFile = "autocad.png";
            }
            catch (Exception) { }

            return _strFile;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way bindings can use this converter, since writing a value back throws.
            throw new NotImplementedException();
        }

        #endregion
    }

}
