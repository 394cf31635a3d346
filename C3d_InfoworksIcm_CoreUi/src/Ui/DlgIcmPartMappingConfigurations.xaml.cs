/*
 * Code-behind for a WPF window whose view model arrives untyped and becomes the DataContext. The
 * left and right buttons step the selection of TabCntrl, scroll the tab header strip towards the
 * new tab, and then refresh which arrow buttons are enabled. Selection changes from any other
 * source refresh the buttons through the same method. Mouse-wheel input over a data grid is handed
 * on to its parent, and both the save and cancel buttons only close the window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using C3d_InfoworksIcm_CoreUi.UiEvents;
using C3d_InfoworksIcm_CoreUi.UiHelper;

namespace C3d_InfoworksIcm_CoreUi.Ui;

public partial class DlgIcmPartMappingConfigurations
{
    public DlgIcmPartMappingConfigurations(object vm)
    {
        InitializeComponent();
        DataContext = vm;
    }


    private void BtnTabRight_Click(object sender, RoutedEventArgs e)
    {
        var indexRight = TabCntrl.SelectedIndex + 1;
        // Stepping past the last tab wraps to the first, so with 4 tabs index 3 becomes 0.
        if (indexRight >= TabCntrl.Items.Count) indexRight = 0;
        TabCntrl.SelectedIndex = indexRight;
        var selectedTab = (TabItem)FindVisualChild.FindChild<TabPanel>(TabCntrl, "HeaderPanel").Children[TabCntrl.SelectedIndex];
        // The offset assumes every header is as wide as the selected one: width 120 at index 3
        // scrolls to 360.
        FindVisualChild.FindChild<ScrollViewer>(TabCntrl, "TabScroll").ScrollToHorizontalOffset(selectedTab.ActualWidth * indexRight);
        SetBackNextButtonEnabling();
    }

    private void BtnTabLeft_Click(object sender, RoutedEventArgs e)
    {
        var indexLeft = TabCntrl.SelectedIndex - 1;
        // Stepping before the first tab wraps to the last.
        if (indexLeft < 0) indexLeft = TabCntrl.Items.Count - 1;
        TabCntrl.SelectedIndex = indexLeft;
        var selectedTab = (TabItem)FindVisualChild.FindChild<TabPanel>(TabCntrl, "HeaderPanel").Children[TabCntrl.SelectedIndex];
        FindVisualChild.FindChild<ScrollViewer>(TabCntrl, "TabScroll").ScrollToHorizontalOffset(selectedTab.ActualWidth * indexLeft);
        SetBackNextButtonEnabling();
    }

    private void SetBackNextButtonEnabling()
    {
        // SelectedIndex is -1 when no tab is selected, which is treated like the first tab; with a
        // single tab this branch wins, leaving only the right button enabled.
        if (TabCntrl.SelectedIndex == 0 | TabCntrl.SelectedIndex < 0)
        {
            BtnTabLeft.IsEnabled = false;
            BtnTabRight.IsEnabled = true;
            return;
        }

        if (TabCntrl.SelectedIndex == TabCntrl.Items.Count - 1)
        {
            BtnTabLeft.IsEnabled = true;
            BtnTabRight.IsEnabled = false;
            return;
        }

        BtnTabLeft.IsEnabled = true;
        BtnTabRight.IsEnabled = true;
    }

    private void DataGrid_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
    {
        var data = sender as DataGrid;
        if (data == null) return;
        // Without this, the grid would take the wheel input, so the parent container would not
        // scroll while the pointer is over the grid.
        UiUtility.PassScrollingEventToParent(data, MouseWheelEvent, e);
    }

    private void BtnSaveClose_Click(object sender, RoutedEventArgs e)
    {
        // Nothing is saved in this handler; it closes exactly as Cancel does.
        Close();
    }

    private void TabCntrl_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        SetBackNextButtonEnabling();
    }

    private void BtnCancel_Click(object sender, RoutedEventArgs e)
    {
        Close();
    }
}
