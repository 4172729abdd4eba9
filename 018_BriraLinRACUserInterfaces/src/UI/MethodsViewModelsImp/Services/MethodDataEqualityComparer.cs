using System.Collections.Generic;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Services
{
    /// <summary>
    /// Treats rows as equal when their ID (the method item the row stands for) matches, whatever
    /// their other fields.
    /// </summary>
    public class MethodDataEqualityComparer : IEqualityComparer<MethodDataBase>
    {
        public bool Equals(MethodDataBase x, MethodDataBase y)
        {
            return x.ID == y.ID;
        }

        public int GetHashCode(MethodDataBase obj)
        {
            // The ID is used as the hash, which keeps it consistent with Equals. Null arguments
            // throw.
            return obj.ID;
        }
    }
}
