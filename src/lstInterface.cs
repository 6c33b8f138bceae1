/*
 * Wraps one bus interface for list binding, passing its type name, description and URL through as
 * read-only properties and carrying a selection flag set at construction. Image converts the
 * interface's System.Drawing picture into a WPF bitmap on each read.
 */
using System.Drawing;
using Calsaria.WyBus;
using System.IO;
using System.Windows.Media.Imaging;

namespace Ixsato
{
    public class lstInterface
    {
        public lstInterface(WyBusInterface itf, bool selected)
        {
            _itf = itf;
            _selected = selected;
        }

        WyBusInterface _itf;
        bool _selected;

        public bool Selected
        {
            set { _selected = value; }
            get { return _selected; }
        }
        public WyBusInterface Interface
        {
            get { return _itf; }
        }
        public string TypeName
        {
            get { return _itf.TypeName; }
        }
        /// <summary>
        /// Name shows the interface's Description.
        /// </summary>
        public string Name
        {
            get { return _itf.Description; }
        }
        public string Url
        {
            get { return _itf.URL ; }
        }
        
        public BitmapImage Image
        {
            get 
            {
                // Encodes the picture as PNG into memory and decodes it as a BitmapImage, so a new
                // image is built on every read.
                using (MemoryStream ms = new MemoryStream())
                {
                    _itf.Icon.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                    // Save leaves the stream at its end; rewinding lets the decoder read from the
                    // start.
                    ms.Position = 0;
                    BitmapImage img = new BitmapImage();
                    img.BeginInit();
                    img.StreamSource = ms;
                    // OnLoad decodes fully during EndInit, so the bitmap no longer needs the
                    // stream that the using block disposes on return.
                    img.CacheOption = BitmapCacheOption.OnLoad;
                    img.EndInit();
                    return img;
                }
            }
        }
    }

}
