/*
 * Maps a PipeFamilyError code to localized tooltip text. It pairs with the colour converter, which
 * only tells None apart from the rest.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using C3d_InfoworksIcm_Core.IcmEnums;
using C3d_InfoworksIcm_CoreUi.Localization;

namespace C3d_InfoworksIcm_CoreUi.UiConverters
{
    public class PipeFamilyErrorTooltipConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or differently typed value throws at this unboxing cast.
            switch ((ErrorCodeEnums.PipeFamilyError)value)
            {
                case ErrorCodeEnums.PipeFamilyError.None:
                    return Translation.Tooltip_PipeFamilyError_None;
                case ErrorCodeEnums.PipeFamilyError.NewFamily:
                    return Translation.Tooltip_PipeFamilyError_NewFamily;
                case ErrorCodeEnums.PipeFamilyError.ShapeMapError:
                    return Translation.Tooltip_PipeFamilyError_Shape;
                case ErrorCodeEnums.PipeFamilyError.MaterialMapError:
                    return Translation.Tooltip_PipeFamilyError_Material;
                case ErrorCodeEnums.PipeFamilyError.ImportApplied:
                    return Translation.Tooltip_PipeFamilyError_Import;
                // A numeric value outside the named members shows the None text, even though the
                // colour converter would highlight that row.
                default:
                    return Translation.Tooltip_PipeFamilyError_None;

            }
        }

        /// <summary>
        /// No reverse mapping exists, so the value is passed back unchanged.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
