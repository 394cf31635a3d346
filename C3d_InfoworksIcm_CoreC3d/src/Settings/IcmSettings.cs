/*
 * Holds the converter's import and export options and keeps them in the drawing as XML text in an
 * Xrecord. SaveToDwg serializes the whole object with XmlSerializer and stores the string under
 * the InfoworksIcmConverterSettings key. LoadFromDwg reads that string back, deserializes it into
 * a separate instance and copies the four values onto this one. If loading fails, the record is
 * removed and a default instance is saved in its place.
 */
using C3d_InfoworksIcm_CoreC3d.ACAD;
using C3d_InfoworksIcm_CoreUi.UiHelper;
using C3d_InfoworksIcm_Core.Logger;
using C3d_InfoworksIcm_CoreC3d;
using C3d_InfoworksIcm_CoreUi.Localization;

using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace C3d_InfoworksIcm_CoreC3d.Settings
{
    public class IcmSettings
    {
        #region Import From ICM

        [XmlElement]
        public bool ImportCreateAndImportPropertySets { get; set; }

        #endregion
        #region Export To ICM

        [XmlElement]
        public bool ExportCurvePipeMode { get; set; }
        [XmlElement]
        public double ExportCurveTesselationFactor { get; set; }
        [XmlElement]
        public double ExportCurveSegmentationFactor { get; set; }

        #endregion


        /// <summary>
        /// XmlSerializer calls this constructor, so any element missing from a stored record keeps
        /// the default set here.
        /// </summary>
        public IcmSettings()
        {
            ImportCreateAndImportPropertySets = true;

            ExportCurvePipeMode = true;
            ExportCurveSegmentationFactor = 5.0;
            ExportCurveTesselationFactor = 1.0;
        }

        public void SaveToDwg()
        {
            string sxml = "";
            try
            {
                using (StringWriter sw = new StringWriter())
                {
                    using (XmlWriter xw = XmlWriter.Create(sw))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(IcmSettings));
                        serializer.Serialize(xw, this);
                        sxml = sw.ToString();
                    }
                }
                DwgRecords.SetXrecord("InfoworksIcmConverterSettings", "Settings", sxml);
            }
            catch (System.Exception ex)
            {
                // Failures are reported in a message box and are not rethrown.
                UiUtility.ShowMessageBoxError(Commands.MainAppWindowHandle, Translation.Error_SavingSettingsToDwg, ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        public void LoadFromDwg()
        {
            // Without the record, this instance keeps whatever values it already has.
            if (DwgRecords.CheckDwgForXRecord("InfoworksIcmConverterSettings") == false) { return; }
            try
            {
                IcmSettings iwIcmSettings = new IcmSettings();
                var sXml = DwgRecords.GetXrecord("InfoworksIcmConverterSettings", "Settings");
                // An empty stored string is skipped, which leaves the current values unchanged.
                if (sXml.Length > 0)
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(IcmSettings));
                    using (TextReader sr = new StringReader(sXml))
                    {
                        iwIcmSettings = (IcmSettings)serializer.Deserialize(sr);
                        // Values are copied field by field because deserialization produces a new
                        // object instead of filling this one.
                        this.ExportCurvePipeMode = iwIcmSettings.ExportCurvePipeMode;
                        this.ExportCurveSegmentationFactor = iwIcmSettings.ExportCurveSegmentationFactor;
                        this.ExportCurveTesselationFactor = iwIcmSettings.ExportCurveTesselationFactor;
                        this.ImportCreateAndImportPropertySets = iwIcmSettings.ImportCreateAndImportPropertySets;
                    }
                }
            }
            catch (Exception ex)
            {
                // Delete the offending record and re-save default
                DwgRecords.RemoveXrecord("InfoworksIcmConverterSettings");
                // The defaults are saved from a new instance, so this object's own values are not
                // reset here.
                IcmSettings newSettings = new IcmSettings();
                newSettings.SaveToDwg();
                Logger.AddToDebugLog(true, "LoadFromDwg", "Error found with drawing settings. Removed them, then resaved default settings to the file." + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
    }
}
