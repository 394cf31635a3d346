using Microsoft.Win32;

namespace C3d_InfoworksIcm_CoreUi.UiHelper
{
    /// <summary>
    /// Lets the user pick a folder. FileName holds the chosen folder after Show returns true.
    /// </summary>
    public class FolderSelectDialog
    {
        public string InitialDirectory { get; set; }

        public string Title { get; set; }

        public string FileName { get; set; } = "";

        /// <summary>
        /// The dialog is modal to the application's active window; the handle of the window that
        /// asks is given for that purpose.
        /// </summary>
        public bool Show(nint hWndOwner)
        {
            var dialog = new OpenFolderDialog
            {
                InitialDirectory = InitialDirectory,
                Title = Title
            };

            if (dialog.ShowDialog() != true)
            {
                return false;
            }

            FileName = dialog.FolderName;
            return true;
        }
    }
}
