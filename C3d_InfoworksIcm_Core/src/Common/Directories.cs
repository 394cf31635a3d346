namespace C3d_InfoworksIcm_Core.Common;

/// <summary>
/// Folder helpers for the logs and for files that ship beside the plug-in.
/// </summary>
public static class Directories
{
    /// <summary>
    /// True when a file can be created and removed in the folder; false for an empty path, a
    /// missing folder or one without write access.
    /// </summary>
    public static bool DoesDirectoryHaveWriteAccess(string directoryPath)
    {
        try
        {
            var testFile = Path.Combine(directoryPath, Path.GetRandomFileName());
            using (File.Create(testFile, 1, FileOptions.DeleteOnClose))
            {
            }

            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// The folder the plug-in's assemblies were loaded from.
    /// </summary>
    public static string AssemblyDirectory()
    {
        return Path.GetDirectoryName(typeof(Directories).Assembly.Location);
    }
}
