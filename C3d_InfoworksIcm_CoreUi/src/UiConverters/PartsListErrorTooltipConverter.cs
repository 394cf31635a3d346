/*
 * Maps a PartsListError code to its localized tooltip text for a WPF binding. Values outside the
 * named cases fall back to the None text.
 */
using C3d_InfoworksIcm_Core.IcmEnums;
using System;
using System.Globalization;
using System.Windows.Data;

namespace C3d_InfoworksIcm_CoreUi.UiConverters
{
  
    public class PartsListErrorTooltipConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed PartsListError. A null value throws at this unboxing cast
            // instead of falling through to the default case.
            switch ((ErrorCodeEnums.PartsListError)value)
            {
                case ErrorCodeEnums.PartsListError.None:
                    return Localization.Translation.Tooltip_PartsListError_None;
                case ErrorCodeEnums.PartsListError.NewPartsList:
                    return Localization.Translation.Tooltip_PartsListError_NewPartsList;
                case ErrorCodeEnums.PartsListError.ConfigurationError:
                    return Localization.Translation.Tooltip_PartsListError_ConfigurationIssue;
                case ErrorCodeEnums.PartsListError.PartMappingsRemoved:
                    return Localization.Translation.Tooltip_PartsListError_PartMappingsRemoved;
                case ErrorCodeEnums.PartsListError.PartsListNameUpdated:
                    return Localization.Translation.Tooltip_PartsListError_NameUpdated;
                // A numeric value with no named member lands here and shows the same text as None.
                default:
                    return Localization.Translation.Tooltip_PartsListError_None;

            }

        }

        /// <summary>
        /// The tooltip text is handed back unchanged and is never turned back into a code, so only
        /// one-way bindings make sense.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
