using System.Collections.ObjectModel;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.QdDeViewModel
{
    public static class CollectionCloneExtensions
    {
        /// <summary>
        /// A new collection holding the same items.
        /// </summary>
        public static object Clone<T>(this ObservableCollection<T> source)
        {
            return new ObservableCollection<T>(source);
        }
    }
}
