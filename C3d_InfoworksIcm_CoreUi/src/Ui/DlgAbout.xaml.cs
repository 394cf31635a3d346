/*
 * Code-behind for a dialog that shows the given object through binding and closes on its button.
 */
using System.Windows;

namespace C3d_InfoworksIcm_CoreUi.Ui
{
    public partial class DlgAbout
    {
        public DlgAbout(object vm)
        {
            InitializeComponent();
            DataContext = vm;
        }

        private void BtnImport_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }

}
