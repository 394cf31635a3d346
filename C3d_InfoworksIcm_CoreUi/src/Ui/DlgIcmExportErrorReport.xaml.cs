/*
 * Code-behind for an error-report dialog that binds the given object as its data context; its
 * Cancel button only closes it.
 */
using System.Windows;

namespace C3d_InfoworksIcm_CoreUi.Ui
{
    public partial class DlgIcmExportErrorReport
    {
        public DlgIcmExportErrorReport(object vm)
        {
            InitializeComponent();
            DataContext = vm;
        }

        #region Buttons

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        #endregion
    }
}
