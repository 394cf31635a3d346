/*
 * Holds shared constants for log file names, property set names and the object types they apply
 * to, temporary object names, XRecord names and keys, and an XData application name, plus four
 * mutable static settings. Logger reads the log names, both directories and DebugMode on every
 * call, so changing these statics affects the next log write.
 */
namespace C3d_InfoworksIcm_Core;

public class Constructors
{
    public const string ExportErrorLogName = "IcmExportErrorLog";
    public const string ImportErrorLogName = "IcmImportErrorLog";

    public const string StructurePropertySetName = "IcmNodeData";
    public const string StructurePropertySetDesc = "ICM Node Data";
    public const string StructurePropertySetAppliesTo = "AeccDbStructure";
    
    public const string PipePropertySetName = "IcmConduitData";
    public const string PipePropertySetDesc = "ICM Conduit Data";
    public const string PipePropertySetAppliesTo = "AeccDbPipe";
    
    public const string IcmPartFamilySizeNameSeparator = " | ";

    public const string StructureTemporaryName = "IcmTempNode";

    public const string CurvedPipeTemporaryName = "IcmPipeSegment";

    public const string CurvedPipeStructureTemporaryName = "IcmPipeStructure";

    public const string IcmXRecordsConfigurationName = "InfoworksIcmConverter";
    
    public const string IcmXRecordsConfigurationKey = "Config";

    public const string IcmXRecordsSettingsName = "InfoworksIcmConverterSettings";
    
    public const string IcmXRecordsSettingsKey = "Settings";

    public const string IcmMultiSegXDataAppName = "InfoworksIcmConverter-MultiSegConduit";

    /// <summary>
    /// Computed once, when the type is first used, from the user's Documents folder. Logger writes
    /// debug logs here and falls back to it for error logs.
    /// </summary>
    public static string LogFileDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Autodesk", "InfoWorks ICM Import-Export for Civil 3D");
    public static string ErrorLogDirectory = "";

    /// <summary>
    /// Logger writes nothing to the debug log unless this is true.
    /// </summary>
    public static bool DebugMode = false;
    
    public static bool ImportAllowed = false;
}
