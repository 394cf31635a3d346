/*
 * Turns a StructureFamilyError code into a row background brush. Transparent leaves the row
 * looking as it normally would, and every other code gets the same highlight.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using C3d_InfoworksIcm_Core.IcmEnums;

namespace C3d_InfoworksIcm_CoreUi.UiConverters
{
    public partial class StructureFamilyErrorColorConverter : IValueConverter
    {
        /// <summary>
        /// None gives no highlight; any other code highlights the family's row.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed StructureFamilyError, and a null value throws here.
            if ((ErrorCodeEnums.StructureFamilyError)value == ErrorCodeEnums.StructureFamilyError.None)
            {
                return Brushes.Transparent;
            }

            // NodeTypeError, FloodTypeError, NewFamily and ImportApplied all share this colour.
            return Brushes.LightSalmon;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is returned unchanged rather than mapped back to a code.
            return value;
        }
    }
}
