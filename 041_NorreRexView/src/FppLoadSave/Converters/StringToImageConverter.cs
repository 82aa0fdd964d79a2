/*
 * Decodes Base64 text into WPF bitmaps for binding, either one string to one image or a collection
 * of strings to a collection of images. Each decode copies the bytes into a MemoryStream, which is
 * set as the image's StreamSource between BeginInit and EndInit. ConvertBack in both classes
 * returns the converter parameter and ignores the value.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace NorreRex.View.FppLoadSave.Converters
{
    public class StringToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value gives null; any other value is turned into text with ToString before
            // decoding.
            if (value == null)
                return null;
            return this.Base64ToImage(value.ToString());
        }
        public BitmapImage Base64ToImage(string base64String)
        {
            BitmapImage res = new BitmapImage();
            // Null or empty text gives a BitmapImage that was never initialised and has no source,
            // not null. Text that is not valid Base64 makes FromBase64String throw
            // FormatException.
            if (base64String == null || base64String.Length == 0)
            {
                return res;
            }
            byte[] binaryData = System.Convert.FromBase64String(base64String);

            res.BeginInit();
            res.StreamSource = new System.IO.MemoryStream(binaryData, 0, binaryData.Length);
            res.EndInit();
            return res;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return parameter;
        }
    }


    public class StringListToImageListConverter : IValueConverter
    {
        public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            // value must be an ObservableCollection<string>, or the cast throws. The result is a
            // new collection filled once in the same order, so later changes to the source are not
            // seen until the binding converts again.
            ObservableCollection<string> Strings_0 = (ObservableCollection<string>)value;
            ObservableCollection<BitmapImage> ImagesValue = new ObservableCollection<BitmapImage>();
            if (Strings_0 == null)
                return ImagesValue;
            for (int i = 0; i < Strings_0.Count; i++)
            {
                ImagesValue.Add(Base64ToImage(Strings_0[i]));
            }
            return ImagesValue;
        }
        public BitmapImage Base64ToImage(string base64String)
        {
            BitmapImage res = new BitmapImage();
            if (base64String == null || base64String.Length == 0)
            {
                return res;
            }
            byte[] binaryData = System.Convert.FromBase64String(base64String);

            res.BeginInit();
            res.StreamSource = new System.IO.MemoryStream(binaryData, 0, binaryData.Length);
            res.EndInit();
            return res;
        }

        public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            return parameter;
        }
    }
}
