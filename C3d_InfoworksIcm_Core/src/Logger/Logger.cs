/*
 * Writes plain-text log files: timestamped export and import error logs that list pipe and
 * structure messages, and a daily debug log that is written only in debug mode. Error logs go to
 * ErrorLogDirectory when it is set and writable, otherwise to LogFileDirectory, and any failure
 * while writing them is sent to the debug log. Log, PipeLog and StructLog format text onto a
 * writer that the caller opens and disposes.
 */
using C3d_InfoworksIcm_Core.Common;

namespace C3d_InfoworksIcm_Core.Logger;

public static class Logger
{
    /// <summary>
    /// Handles the name and path of the general logs, includes date in the yyyy-MM-dd format
    /// </summary>
    public static string CreateLogFileNm()
    {
        // The name carries only the date, so every call on one calendar day returns the same path
        // and later writes append to that file.
        return Path.Combine(Constructors.LogFileDirectory, "ICM-C3D Converter-" + DateTime.Now.ToString("yyyy-MM-dd") + ".log");
    }

    /// <summary>
    /// Debug log is useful for tracking errors in program, only deployed when DebugMode is true
    /// </summary>
    public static string CreateDebugLogFileNm()
    {
        // Returns the same path as CreateLogFileNm, so debug entries go into the same daily file.
        return Path.Combine(Constructors.LogFileDirectory, "ICM-C3D Converter-" + DateTime.Now.ToString("yyyy-MM-dd") + ".log");
    }

    /// <summary>
    /// Makes log when attempting to export, lists the pipe and structure messages
    /// </summary>
    public static void AddToExportErrorLog(string networkName, string csvPath, string dwgPath, List<string> pipeLogsMessage, List<string> structLogsMessage)
    {
        string nm = "";
        // Uses LogFileDirectory when ErrorLogDirectory is null or fails the write-access check.
        // Neither branch creates the folder.
        if (Constructors.ErrorLogDirectory != null && Directories.DoesDirectoryHaveWriteAccess(Constructors.ErrorLogDirectory))
        {
            // The time part uses hyphens because Windows file names can't contain colons. The
            // stamp is precise to the second, so two exports in the same second append to one
            // file.
            nm = Path.Combine(Constructors.ErrorLogDirectory, Constructors.ExportErrorLogName + DateTime.Now.ToString("yyyy-MM-dd THH-mm-ss") + ".log");
        }
        else
        {
            nm = Path.Combine(Constructors.LogFileDirectory, Constructors.ExportErrorLogName + DateTime.Now.ToString("yyyy-MM-dd THH-mm-ss") + ".log");
        }
        // File.AppendText throws if the folder is missing or can't be written. The catch passes
        // the message and stack trace to the debug log, which stays silent unless DebugMode is on.
        try
        {
            using (StreamWriter w = File.AppendText(nm))
            {
                w.WriteLine("Export Error Log");
                w.WriteLine("-------------------------------");
            
                w.WriteLine("Dwg File Name: " + Path.GetFileName(dwgPath));
                w.WriteLine("Csv File Path: " + csvPath);
                w.WriteLine("Exporting Network: " + networkName);
            
                w.WriteLine("-------------------------------");

                PipeLog(pipeLogsMessage, w);
                StructLog(structLogsMessage, w);
            }
        }
        catch (Exception exception)
        {
            AddToDebugLog(true, "AddToExportErrorLog", "Error writing export log. " + exception.Message + " " + exception.StackTrace);
        }
    }
    
    /// <summary>
    /// Makes log when attempting to import, lists the pipe and structure messages
    /// </summary>
    public static void AddToImportErrorLog(string networkName, string csvPath, string dwgPath, List<string> pipeLogsMessage, List<string> structLogsMessage)
    {
        string nm = "";
        if (Constructors.ErrorLogDirectory != null && Directories.DoesDirectoryHaveWriteAccess(Constructors.ErrorLogDirectory))
        {
            nm = Path.Combine(Constructors.ErrorLogDirectory, Constructors.ImportErrorLogName + DateTime.Now.ToString("yyyy-MM-dd THH-mm-ss") + ".log");
        }
        else
        {
            nm = Path.Combine(Constructors.LogFileDirectory, Constructors.ImportErrorLogName + DateTime.Now.ToString("yyyy-MM-dd THH-mm-ss") + ".log");
        }

        try
        {
            using (StreamWriter w = File.AppendText(nm))
            {
                w.WriteLine("Import Error Log");
                w.WriteLine("-------------------------------");
            
                w.WriteLine("Dwg File Name: " + Path.GetFileName(dwgPath));
                w.WriteLine("Csv File Path: " + csvPath);
                w.WriteLine("Importing Network: " + networkName);
            
                w.WriteLine("-------------------------------");

                PipeLog(pipeLogsMessage, w);
                StructLog(structLogsMessage, w);
            }
        }
        catch (Exception exception)
        {
            AddToDebugLog(true, "AddToImportErrorLog", "Error writing import log. " + exception.Message + " " + exception.StackTrace);
        }
    }

    public static void AddToDebugLog(bool addDateTime, string logLocation, string logMessage)
    {
        // Does nothing unless DebugMode is set. CreateDirectory makes any missing folders in the
        // path and has no effect if they already exist.
        if (Constructors.DebugMode && Constructors.LogFileDirectory != null)
        {
            Directory.CreateDirectory(Constructors.LogFileDirectory);
            // No exception is caught here, so a failure to create or write the file reaches the
            // caller, including the catch blocks of the error-log methods.
            using (StreamWriter w = File.AppendText(CreateDebugLogFileNm()))
            {
                Log(addDateTime, logLocation, logMessage, w);
            }
        }
    }
    
    public static void AddToDebugLog(bool addDateTime, string logLocation, List<string> logMessage)
    {
        // Creates the folder, as the string overload does.
        if(Constructors.DebugMode && Constructors.LogFileDirectory != null)
        {
            Directory.CreateDirectory(Constructors.LogFileDirectory);
            using (StreamWriter w = File.AppendText(CreateDebugLogFileNm()))
            {
                Log(addDateTime, logLocation, logMessage, w);
            }
        }
    }

    /// <summary>
    /// Without addDateTime, no newline follows the header, so the location shares its line, as in
    /// "Log Entry :   L:AddToExportErrorLog".
    /// </summary>
    public static void Log(bool addDateTime, string logLocation, string logMessage, TextWriter w)
    {
        w.Write(Environment.NewLine + "Log Entry : ");
        if (addDateTime)
        {
            w.WriteLine(DateTime.Now.ToLongTimeString());
        }
        w.WriteLine("  L:" + logLocation);
        w.WriteLine("  M:" + logMessage);
        w.WriteLine("-------------------------------");
    }
    
    /// <summary>
    /// Writes one "  M:" line per message. An empty list leaves only the header, the location and
    /// the separator.
    /// </summary>
    public static void Log(bool addDateTime, string logLocation, List<string> logMessage, TextWriter w)
    {
        w.Write(Environment.NewLine + "Log Entry : ");
        if (addDateTime)
        {
            w.WriteLine(DateTime.Now.ToLongTimeString());
        }
        w.WriteLine("  L:" + logLocation);
        foreach (var message in logMessage)
        {
            w.WriteLine("  M:" + message);
        }
        w.WriteLine("-------------------------------");
    }

    /// <summary>
    /// Indents each message by four spaces under the heading, then writes a separator; StructLog
    /// does the same under "Structure Errors:". An empty list still writes the heading and the
    /// separator.
    /// </summary>
    public static void PipeLog(List<string> logMessage, TextWriter w)
    {
        w.WriteLine(Environment.NewLine + "Pipe Errors: ");
        foreach (var message in logMessage)
        {
            w.WriteLine("    " + message);
        }
        w.WriteLine("-------------------------------");
    }
    
    public static void StructLog(List<string> logMessage, TextWriter w)
    {
        w.WriteLine(Environment.NewLine + "Structure Errors: ");
        foreach (var message in logMessage)
        {
            w.WriteLine("    " + message);
        }
        w.WriteLine("-------------------------------");
    }
}
