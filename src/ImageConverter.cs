/*
 * Converts a System.Drawing.Image for WPF binding by encoding it as PNG into a memory stream and
 * loading that stream into a BitmapImage. A null input gives null, and ConvertBack returns null.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Ixsato
{
    [ValueConversion(typeof(System.Drawing.Image), typeof(System.Windows.Media.ImageSource))]
    public class ImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType,
          object parameter, CultureInfo culture)
        {
            if (value == null) { return null; }

            var bmpsrc = (System.Drawing.Image)value;
            var image = new System.Windows.Media.Imaging.BitmapImage();

            image.BeginInit();
            var mstream = new System.IO.MemoryStream();
            bmpsrc.Save(mstream, System.Drawing.Imaging.ImageFormat.Png);
            // Save leaves the stream positioned at its end. Without rewinding, the BitmapImage
            // would read no data.
            mstream.Seek(0, System.IO.SeekOrigin.Begin);
            image.StreamSource = mstream;
            image.EndInit();
            return image;
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
