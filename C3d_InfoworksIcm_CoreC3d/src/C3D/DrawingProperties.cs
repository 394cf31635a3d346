/*
 * Returns the drawing unit type stored in the unit zone settings of Commands.CivilDoc.
 */
using Autodesk.Civil.Settings;

namespace C3d_InfoworksIcm_CoreC3d.C3D
{
 public class DrawingProperties
    {
        public static DrawingUnitType GetDrawingUnits()
        {
            return Commands.CivilDoc.Settings.DrawingSettings.UnitZoneSettings.DrawingUnits;
        }
    }
}
