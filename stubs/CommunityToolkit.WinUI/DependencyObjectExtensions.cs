// Stand-in for CommunityToolkit.WinUI's visual tree extensions (package not served here): only
// FindDescendant<T>() and FindAscendantOrSelf(Type), which the controls and ThumbnailProvider use.
using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Media;

namespace CommunityToolkit.WinUI;

public static class DependencyObjectExtensions
{
    /// <summary>
    /// Returns the first element of type T below the element in the visual tree (depth first), or
    /// null when there is none, for instance before the element's template has been applied.
    /// </summary>
    public static T? FindDescendant<T>(this DependencyObject element)
        where T : DependencyObject
    {
        int count = VisualTreeHelper.GetChildrenCount(element);
        for (int i = 0; i < count; i++)
        {
            var child = VisualTreeHelper.GetChild(element, i);
            if (child is T match)
            {
                return match;
            }

            var found = child.FindDescendant<T>();
            if (found != null)
            {
                return found;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the element itself or its nearest visual ancestor that is an instance of the given
    /// type, or null when there is none.
    /// </summary>
    public static DependencyObject? FindAscendantOrSelf(this DependencyObject element, Type type)
    {
        for (var current = element; current != null; current = VisualTreeHelper.GetParent(current))
        {
            if (type.IsInstanceOfType(current))
            {
                return current;
            }
        }

        return null;
    }
}
