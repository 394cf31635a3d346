/*
 * Shows a modal DlgJalranixMessageBox and returns the button the user picked. Both entry points
 * build the dialog the same way, block on ShowDialog, then read the dialog's Result.
 * ShowWithParent also makes a native window handle the dialog's owner, so a window that is not a
 * WPF Window can own it.
 */
using C3d_InfoworksIcm_CoreUi.Ui;
using System.Collections.Generic;
using System.Windows.Interop;

namespace C3d_InfoworksIcm_CoreUi.UiControls
{

    /// <summary>
    /// Static entry points that show DlgJalranixMessageBox modally and return the button the user
    /// picked.
    /// </summary>
    public class JalranixMessageBox
    {
        #region Public enums

        public enum JalranixMessageBoxImages
        {
            Info,
            Question,
            Warning,
            Error
        }

        public enum JalranixMessageBoxResults
        {
            OK,
            Cancel,
            Yes,
            No,
            None
        }
        #endregion

        #region Public methods

        public static JalranixMessageBoxResults Show(string applicationShortName, string primaryMessage, string secondaryMessage = null, JalranixMessageBoxImages image = JalranixMessageBoxImages.Info, IEnumerable<JalranixMessageBoxResults> resultOptions = null, JalranixMessageBoxResults defaultResult = JalranixMessageBoxResults.None, JalranixMessageBoxResults cancelResult = JalranixMessageBoxResults.None)
        {
            // A null option list becomes a single OK button. An empty but non-null list is passed
            // on to the dialog unchanged.
            if (resultOptions == null)
            {
                resultOptions = new List<JalranixMessageBoxResults>
                {
                    JalranixMessageBoxResults.OK
                };
            }

            // How defaultResult and cancelResult are applied, with None as their default, is
            // decided inside DlgJalranixMessageBox.
            DlgJalranixMessageBox dlg = new DlgJalranixMessageBox(image, applicationShortName, primaryMessage, secondaryMessage, resultOptions, defaultResult, cancelResult);
            // ShowDialog blocks until the dialog closes, so Result is only read once the user has
            // answered.
            dlg.ShowDialog();

            return dlg.Result;
        }

        public static JalranixMessageBoxResults ShowWithParent(nint parentWindowHandle, string applicationShortName, string primaryMessage, string secondaryMessage = null, JalranixMessageBoxImages image = JalranixMessageBoxImages.Info, IEnumerable<JalranixMessageBoxResults> resultOptions = null, JalranixMessageBoxResults defaultResult = JalranixMessageBoxResults.None, JalranixMessageBoxResults cancelResult = JalranixMessageBoxResults.None)
        {
            // This uses the same single-OK fallback as Show, so both entry points offer the same
            // buttons when no options are passed.
            if (resultOptions == null)
            {
                resultOptions = new List<JalranixMessageBoxResults>
                {
                    JalranixMessageBoxResults.OK
                };
            }

            DlgJalranixMessageBox dlg = new DlgJalranixMessageBox(image, applicationShortName, primaryMessage, secondaryMessage, resultOptions, defaultResult, cancelResult);
            // WindowInteropHelper lets a raw handle act as the owner of a WPF window. The owner
            // has to be set before ShowDialog for the dialog to open as that window's child.
            new WindowInteropHelper(dlg).Owner = parentWindowHandle;

            dlg.ShowDialog();

            return dlg.Result;
        }

        #endregion
    }
}
