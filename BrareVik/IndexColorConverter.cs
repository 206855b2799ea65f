using System;
using System.Linq;
using Xamarin.Forms;


namespace BrareVik
{
    // Provides the proper grey or transparent color for the list view(this color changes upon provided index)
    public class IndexColorConverter : IValueConverter
    {
        public IndexColorConverter()
        {
        }


        /// <summary>
        /// The result depends on how many rows have been converted before, not on the value. Rows
        /// therefore alternate only if the converter runs once per row, in order.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Provide white color when there is no value
            Color c = Color.Transparent;
            if (value == null)
            {
                return Color.White;
            }
            
            // Increment saved index from ViewModel
            ViewModel.ConverterIndex++;
            // For example, after a reset to 0 the first row gets 1, which stays transparent, and
            // the second gets 2, which turns grey.
            if (ViewModel.ConverterIndex % 2 == 0)
            {
                c = Color.FromHex("#D3D3D3");
            }
            
            return c;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
