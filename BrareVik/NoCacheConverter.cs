/*
 * Turns a bound string into a remote image source for Xamarin.Forms bindings; conversion runs only
 * from the URL to the image.
 */
using System;
using Xamarin.Forms;


namespace BrareVik
{
    // Provides an image source for the given url that is cached for 30 minutes
    public class NoCacheConverter : IValueConverter
    {
        public NoCacheConverter()
        {   
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value is cast to string and parsed as an absolute Uri, so a null or malformed
            // value throws rather than giving no image.
            return new UriImageSource { Uri = new Uri((string)value), CachingEnabled = true, CacheValidity = new TimeSpan(0, 30, 0) };
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
