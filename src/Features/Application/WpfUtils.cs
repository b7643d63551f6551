/*
 * Walks up the visual tree from an element to find the nearest ancestor of a given type.
 */
using System.Windows;
using System.Windows.Media;

namespace ArgEditor.Features.Application
{
    public static class WpfUtils
    {
        /// <summary>
        /// The element itself is never tested. Recursion stops at the first matching parent and
        /// returns null once the root is passed.
        /// </summary>
        public static T FindParent<T>(DependencyObject child) where T : DependencyObject
        {
            var parent = VisualTreeHelper.GetParent(child);
            if (parent == null)
            {
                return null;
            }

            if (parent is T type)
            {
                return type;
            }

            return FindParent<T>(parent);
        }
    }
}
