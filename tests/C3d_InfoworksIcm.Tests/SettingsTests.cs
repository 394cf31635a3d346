/*
 * Checks that IcmSettings values written with SaveToDwg come back unchanged through LoadFromDwg,
 * and what happens when the stored settings record holds unparsable XML. The first load of a
 * broken record leaves the object's own values in place. The next load then returns the defaults
 * (true, 5, 1, true).
 */
using C3d_InfoworksIcm_Core;
using C3d_InfoworksIcm_CoreC3d.ACAD;
using C3d_InfoworksIcm_CoreC3d.Settings;
using Xunit;

namespace C3d_InfoworksIcm.Tests;

/// <summary>
/// The settings kept in the drawing.
/// </summary>
public class SettingsTests
{
    [Fact]
    public void Settings_RoundTripThroughTheDrawing_AndABrokenRecordIsReplacedByTheDefaults()
    {
        // The instance is not kept; building it makes a fresh active drawing and loads settings,
        // which is all this test needs.
        new StandInDrawing();
        var saved = new IcmSettings { ExportCurvePipeMode = false, ExportCurveSegmentationFactor = 8, ExportCurveTesselationFactor = 2.5, ImportCreateAndImportPropertySets = false };
        saved.SaveToDwg();

        var loaded = new IcmSettings();
        loaded.LoadFromDwg();
        Assert.Equal((false, 8.0, 2.5, false), (loaded.ExportCurvePipeMode, loaded.ExportCurveSegmentationFactor, loaded.ExportCurveTesselationFactor, loaded.ImportCreateAndImportPropertySets));

        // Overwrites the stored settings record with XML cut off mid-element.
        DwgRecords.SetXrecord(Constructors.IcmXRecordsSettingsName, Constructors.IcmXRecordsSettingsKey, "<IcmSettings><ExportCurvePipeMode>maybe");
        var broken = new IcmSettings { ExportCurveSegmentationFactor = 9 };
        broken.LoadFromDwg();
        // The failed load keeps the value set before loading rather than taking a default.
        Assert.Equal(9, broken.ExportCurveSegmentationFactor);

        var afterRepair = new IcmSettings { ExportCurveSegmentationFactor = 9 };
        afterRepair.LoadFromDwg();
        // The test expects defaults here, not 9, so the broken load must have rewritten the
        // record.
        Assert.Equal((true, 5.0, 1.0, true), (afterRepair.ExportCurvePipeMode, afterRepair.ExportCurveSegmentationFactor, afterRepair.ExportCurveTesselationFactor, afterRepair.ImportCreateAndImportPropertySets));
    }
}
