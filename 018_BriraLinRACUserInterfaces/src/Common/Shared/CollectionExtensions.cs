using System;
using System.Collections.ObjectModel;

namespace BriraLin.RAC.UserInterfaces.Common
{
    /// <summary>
    /// Changes made to a bound collection as one batch.
    /// </summary>
    public static class CollectionExtensions
    {
        /// <summary>
        /// Runs the changes to the collection (on the caller's thread; the grid follows each change).
        /// </summary>
        public static void LoadingInvoker<T>(this ObservableCollection<T> collection, Action changes)
        {
            changes();
        }
    }
}
