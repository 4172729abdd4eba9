using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace BriraLin.RAC.UserInterfaces.Common.Utility
{
    /// <summary>
    /// The items of a transfer store; AssignFrom replaces them all.
    /// </summary>
    public class TransferCollection<T> : Collection<T>
    {
        public void AssignFrom(IEnumerable<T> items)
        {
            Clear();
            foreach (var item in items)
                Add(item);
        }
    }
}
