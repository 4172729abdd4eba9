/*
 * Searches WPF trees: up the visual tree for an ancestor, down the visual tree for a named
 * descendant, and through the logical tree to gather validation errors.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace BriraLin.RAC.UserInterfaces.Common.Utils
{
    public static class VisualTreeUtils
    {
        public static DependencyObject VisualUpwardSearch<T>(DependencyObject source)
        {
            var parent = VisualTreeHelper.GetParent(source);
            while (parent != null)
            {
                // The match is on exact runtime type, so a subclass of T is not found, and the
                // search starts at the parent, never at the source itself.
                if (parent.GetType() == typeof(T))
                {
                    return parent as DependencyObject;
                }

                parent = VisualTreeHelper.GetParent(parent);
            }
            return null;
        }

        public static T VisualDownwardSearch<T>(DependencyObject source, string name) where T : FrameworkElement
        {
            // Depth-first: each child is tested before its descendants, and the first element of
            // type T with that name wins over later siblings.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(source); i++)
            {
                var child = VisualTreeHelper.GetChild(source, i);
                {
                    var element = child as T;
                    if (element != null && element.Name == name)
                    {
                        return element;
                    }

                    var found = VisualDownwardSearch<T>(child, name) as T;
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }

        public static IList<ValidationError> GetValidationErrors(DependencyObject source)
        {
            var errors = new List<ValidationError>();
            CollectValidationErrors(errors, source);
            return errors;
        }

        private static void CollectValidationErrors(List<ValidationError> errors, object node)
        {
            // Logical children that are not DependencyObjects, such as plain string content, are
            // skipped, which ends that branch.
            if (!(node is DependencyObject)) return;
            var dependencyObject = node as DependencyObject;
            errors.AddRange(Validation.GetErrors(dependencyObject));
            // Errors are added parent first, then from each child's subtree in logical child
            // order.
            foreach (var child in LogicalTreeHelper.GetChildren(dependencyObject))
            {
                CollectValidationErrors(errors, child);
            }
        }
    }
}
