/*
 * Checks the About and Help commands. The About view model must show the translated title and the
 * plug-in assembly's file version. Help must hand the system opener the path of a PDF readme in
 * Resources/en-US beside the plug-in; a shell script put first on PATH catches that path.
 */
using System.Reflection;
using System.Runtime.Versioning;
using C3d_InfoworksIcm_Core.Common;
using C3d_InfoworksIcm_CoreC3d;
using C3d_InfoworksIcm_CoreC3d.ViewModels;
using C3d_InfoworksIcm_CoreUi.Localization;
using Xunit;

namespace C3d_InfoworksIcm.Tests;

/// <summary>
/// IcmAbout and IcmHelp.
/// </summary>
public class AboutAndHelpTests
{
    [Fact]
    public void IcmAbout_ShowsTheTitleAndThePlugInsFileVersion()
    {
        var vm = new VmIcmAbout();

        Assert.False(string.IsNullOrEmpty(vm.ProductName) || string.IsNullOrEmpty(vm.Version));
        Assert.Equal(Translation.Title, vm.ProductName);
        Assert.Equal(typeof(Commands).Assembly.GetCustomAttribute<AssemblyFileVersionAttribute>()!.Version, vm.Version);
    }

    /// <summary>
    /// IcmHelp hands its path to the system's opener; an opener first on PATH writes down what it
    /// was given, as on this machine, which has no Windows shell.
    /// </summary>
    [Fact, UnsupportedOSPlatform("windows")]
    public void IcmHelp_OpensTheReadmePdfBesideThePlugIn()
    {
        var drawing = new StandInDrawing();
        var given = Path.Combine(drawing.Folder, "given.txt");
        // The script writes its first argument to a .part file and then renames it, so the given
        // file appears only once it is complete and the polling below never reads half a path.
        File.WriteAllText(Path.Combine(drawing.Folder, "xdg-open"), $"#!/bin/sh\nprintf '%s' \"$1\" > \"{given}.part\" && mv \"{given}.part\" \"{given}\"\n");
        File.SetUnixFileMode(Path.Combine(drawing.Folder, "xdg-open"), UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
        var path = Environment.GetEnvironmentVariable("PATH");
        // Putting the temporary folder ahead of the old PATH makes the opener look-up find this
        // script before any real opener.
        Environment.SetEnvironmentVariable("PATH", drawing.Folder + ":" + path);
        try
        {
            new Commands().IcmHelp();
            // The opener may run after IcmHelp returns, so the test waits for the file, at most
            // 100 tries of 100 ms, about 10 seconds.
            for (int i = 0; i < 100 && !File.Exists(given); i++) Thread.Sleep(100);
        }
        finally
        {
            // PATH belongs to the whole test process, so it is put back even when IcmHelp throws.
            Environment.SetEnvironmentVariable("PATH", path);
        }

        // Backslashes become the local separator, so a path built with Windows separators still
        // compares equal below.
        var readme = File.ReadAllText(given).Replace('\\', Path.DirectorySeparatorChar);
        Assert.Equal(Path.Combine(Directories.AssemblyDirectory(), "Resources", "en-US"), Path.GetDirectoryName(readme));
        // "%PDF" is the PDF file signature; reading the first four bytes shows that the file
        // exists and really is a PDF.
        Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(readme), 0, 4));
    }
}
