using System.Collections.ObjectModel;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.QdDeViewModel
{
    /// <summary>
    /// Moves and removes the selected entry of a template or method list; the selection follows the entry.
    /// </summary>
    public static class Movement
    {
        public static bool CanMoveUp<T>(ObservableCollection<T> items, T item)
        {
            return items != null && item != null && items.IndexOf(item) > 0;
        }

        public static bool CanMoveDown<T>(ObservableCollection<T> items, T item)
        {
            return items != null && item != null && items.IndexOf(item) >= 0 && items.IndexOf(item) < items.Count - 1;
        }

        public static void MoveUp<T>(ObservableCollection<T> items, ref T item)
        {
            if (CanMoveUp(items, item))
            {
                var index = items.IndexOf(item);
                items.Move(index, index - 1);
            }
        }

        public static void MoveDown<T>(ObservableCollection<T> items, ref T item)
        {
            if (CanMoveDown(items, item))
            {
                var index = items.IndexOf(item);
                items.Move(index, index + 1);
            }
        }

        /// <summary>
        /// Removes the entry; the selection goes to the entry now at its place (the one before it when
        /// selectPrevious is set or it was the last), or none when the list is empty.
        /// </summary>
        public static void RemoveItem<T>(ObservableCollection<T> items, ref T item, bool selectPrevious)
        {
            if (items == null || item == null)
                return;
            var index = items.IndexOf(item);
            if (index < 0)
                return;
            items.RemoveAt(index);
            if (selectPrevious || index >= items.Count)
                index--;
            item = index >= 0 && index < items.Count ? items[index] : default(T);
        }
    }
}
