/*
 * Supplies the About dialog with the localized product title and the file version of the running
 * plug-in assembly.
 */
using System.Diagnostics;
using System.Reflection;
using C3d_InfoworksIcm_CoreUi.Localization;

namespace C3d_InfoworksIcm_CoreC3d.ViewModels;

public class VmIcmAbout
{
    public VmIcmAbout()
    {
        ProductName = Translation.Title;

        // FileVersion is read from the version resource of the assembly file on disk.
        var fileVersionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
        Version = fileVersionInfo.FileVersion;
    }

    public string ProductName { get; set; }

    public string Version { get; set; }

    public nint WindowHandle { get; set; }
}
