using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using C3d_InfoworksIcm_CoreUi.Localization;
using C3d_InfoworksIcm_CoreUi.UiControls;

namespace C3d_InfoworksIcm_CoreUi.UiHelper
{
    public static class UiUtility
    {
        /// <summary>
        /// Shows the message box with its Error image and an OK button, owned by the given window.
        /// </summary>
        public static void ShowMessageBoxError(nint parentWindowHandle, string primaryMessage, string secondaryMessage)
        {
            JalranixMessageBox.ShowWithParent(parentWindowHandle, Translation.Title, primaryMessage, secondaryMessage,
                JalranixMessageBox.JalranixMessageBoxImages.Error);
        }

        /// <summary>
        /// Shows the message box with its Question image and Yes and No, and returns the answer.
        /// </summary>
        public static JalranixMessageBox.JalranixMessageBoxResults ShowMessageBoxQuestion(nint parentWindowHandle, string primaryMessage, string secondaryMessage)
        {
            return JalranixMessageBox.ShowWithParent(parentWindowHandle, Translation.Title, primaryMessage, secondaryMessage,
                JalranixMessageBox.JalranixMessageBoxImages.Question,
                new List<JalranixMessageBox.JalranixMessageBoxResults> { JalranixMessageBox.JalranixMessageBoxResults.Yes, JalranixMessageBox.JalranixMessageBoxResults.No });
        }

        /// <summary>
        /// Hands a mouse wheel event that a child control took on to its parent, so the parent can
        /// scroll.
        /// </summary>
        public static void PassScrollingEventToParent(UIElement sender, RoutedEvent routedEvent, MouseWheelEventArgs e)
        {
            if (e.Handled) return;

            e.Handled = true;
            var eventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
            {
                RoutedEvent = routedEvent,
                Source = sender
            };
            (VisualTreeHelper.GetParent(sender) as UIElement)?.RaiseEvent(eventArg);
        }
    }
}
