/*
 * Hides the parts-list error indicator when the code is None and shows it for every other code.
 */
using C3d_InfoworksIcm_Core.IcmEnums;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace C3d_InfoworksIcm_CoreUi.UiConverters
{
    public class PartsListTooltipVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if ((ErrorCodeEnums.PartsListError)value == ErrorCodeEnums.PartsListError.None)
            {
                // Hidden keeps the element's layout space, so nearby content does not shift when
                // an error appears or clears.
                return Visibility.Hidden;
            }
            else
            {
                return Visibility.Visible;
            }


        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
