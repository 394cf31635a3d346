using System;
using System.Globalization;
using System.Windows.Data;
using C3d_InfoworksIcm_Core.IcmEnums;

namespace C3d_InfoworksIcm_CoreUi.UiConverters
{
    public partial class StructureFamilyErrorColorConverter : IValueConverter
    {


        /// <summary>
        /// Returns the value unchanged; no error code is rebuilt from a colour.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
