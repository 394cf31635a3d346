/*
 * Maps a StructureFamilyError code to localized tooltip text for binding. It mirrors the
 * pipe-family converter, with node-type and flood-type cases in place of shape and material.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using C3d_InfoworksIcm_Core.IcmEnums;
using C3d_InfoworksIcm_CoreUi.Localization;

namespace C3d_InfoworksIcm_CoreUi.UiConverters
{
    public class StructureFamilyErrorTooltipConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value throws at this unboxing cast, so the binding source must always supply
            // a code.
            switch ((ErrorCodeEnums.StructureFamilyError)value)
            {
                case ErrorCodeEnums.StructureFamilyError.None:
                    return Translation.Tooltip_StructureFamilyError_None;
                case ErrorCodeEnums.StructureFamilyError.NewFamily:
                    return Translation.Tooltip_StructureFamilyError_NewFamily;
                case ErrorCodeEnums.StructureFamilyError.NodeTypeError:
                    return Translation.Tooltip_StructureFamilyError_NodeType;
                case ErrorCodeEnums.StructureFamilyError.FloodTypeError:
                    return Translation.Tooltip_StructureFamilyError_FloodType;
                case ErrorCodeEnums.StructureFamilyError.ImportApplied:
                    return Translation.Tooltip_StructureFamilyError_Import;
                // A numeric value with no named member shows the None text, while the colour
                // converter still highlights it.
                default:
                    return Translation.Tooltip_StructureFamilyError_None;

            }
        }

        /// <summary>
        /// ConvertBack passes the text straight back, so only one-way bindings are meaningful.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
