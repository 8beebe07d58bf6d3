/*
 * Describes one plugin menu entry, which Parse can read from XML, and turns its MenuIcon file into
 * a 16x16 GDI bitmap handle for native menus. MenuIconPtr calls GetBitmap the first time it is
 * read and keeps the resulting handle. Dispose frees both that handle and the managed bitmap.
 */
namespace DalvoZa.PluginManagement.Menu
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.IO;
    using System.Xml.Serialization;

    public class PluginMenuItem : IDisposable
    {
        /// <summary>
        /// Guards Dispose so that a second call does nothing.
        /// </summary>
        private bool disposed = false;

        // Private members
        private IntPtr? menuIconPtr = null;
        /// <summary>
        /// Last bitmap loaded by GetBitmap; it is replaced on each reload and released in Dispose.
        /// </summary>
        private Bitmap menuIconImage = null;

        public string Application { get; set; }
        public string MenuText { get; set; }
        public string MenuIcon { get; set; }
        public string Verb { get; set; }
        public string VerbCanonicalName { get; set; }
        public string VerbHelpText { get; set; }
        public string VerbCommand { get; set; }
        /// <summary>
        /// Position in the combined menu list, assigned by PluginMenuProcessor in load order.
        /// </summary>
        public uint Ordinal { get; set; }

        public IntPtr MenuIconPtr
        {
            get
            {
                // Load the icon only when someone needs it
                if (menuIconPtr == null)
                {
                    // Set to zero before loading, so an item without an icon file is not looked up
                    // again and the getter returns IntPtr.Zero.
                    menuIconPtr = IntPtr.Zero;
                    Bitmap image = this.GetBitmap(16, 16);
                    if (image != null)
                    {
                        // GetHbitmap creates an unmanaged GDI handle that Dispose must release
                        // with DeleteObject.
                        menuIconPtr = image.GetHbitmap();
                    }
                }

                return menuIconPtr.Value;
            }
        }

        private System.Drawing.Bitmap GetBitmap(int width, int height)
        {
            // When the path is empty or the file is absent, nothing is loaded and the field's
            // current value is returned, which is null on first use.
            if (!string.IsNullOrEmpty(MenuIcon) && File.Exists(MenuIcon))
            {
                if (menuIconImage != null)
                    menuIconImage.Dispose();

                // For a .dll path, the icon associated with that file is taken instead of reading
                // the file as an image.
                if (MenuIcon.TrimEnd().EndsWith(".dll"))
                {
                    Icon icon = Icon.ExtractAssociatedIcon(MenuIcon.TrimEnd());
                    menuIconImage = icon.ToBitmap();
                }
                else
                {
                    menuIconImage = Image.FromFile(MenuIcon) as Bitmap;
                }

                // Sizes are matched by redrawing: for example, a 32x32 image is scaled into a new
                // 16x16 bitmap with high-quality settings, and the original is disposed.
                if (menuIconImage.Width != width || menuIconImage.Height != height)
                {
                    Bitmap temp = new Bitmap(width, height);
                    using (Graphics g = Graphics.FromImage(temp))
                    {
                        g.SmoothingMode = SmoothingMode.HighQuality;
                        g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                        g.DrawImage(menuIconImage, new Rectangle(0, 0, width, height));
                    }

                    menuIconImage.Dispose();
                    menuIconImage = temp;
                }

                // White pixels are made transparent in the final bitmap.
                menuIconImage.MakeTransparent(Color.White);
            }

            return menuIconImage;
        }

        /// <summary>
        /// Returns null instead of throwing when the XML cannot be deserialized into a
        /// PluginMenuItem.
        /// </summary>
        public static PluginMenuItem Parse(string xmlString)
        {
            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(PluginMenuItem));
                return (PluginMenuItem)xs.Deserialize(new StringReader(xmlString));
            }
            catch
            {
                return null;
            }
        }

        // Implement IDisposable.
        public void Dispose()
        {
            // Releases the native handle first, then the managed bitmap, and then marks the item
            // disposed.
            if (!this.disposed)
            {
                // If the menu icon pointer has value, then
                // the associated resources needs to be freed.
                if (menuIconPtr != null && menuIconPtr.Value != IntPtr.Zero)
                {
                    // This is an unmanaged object, so free it as per MSDN specification.
                    NativeMethods.DeleteObject(menuIconPtr.Value);
                    menuIconPtr = null;
                }

                // This is a managed object, so dispose of any resources
                // held by the object.
                if (menuIconImage != null)
                {
                    menuIconImage.Dispose();
                    menuIconImage = null;
                }

                this.disposed = true;
            }
        }
    }
}
