using System.Windows;
using System.Windows.Media;

namespace C3d_InfoworksIcm_CoreUi.UiHelper
{
    public static class FindVisualChild
    {
        /// <summary>
        /// The first element of type T with this name below parent in the visual tree, depth
        /// first, or null when there is none.
        /// </summary>
        public static T FindChild<T>(DependencyObject parent, string childName) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child is T found && child is FrameworkElement element && element.Name == childName)
                {
                    return found;
                }

                var foundInChild = FindChild<T>(child, childName);
                if (foundInChild != null)
                {
                    return foundInChild;
                }
            }

            return null;
        }
    }
}
