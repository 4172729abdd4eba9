using System;
using System.Collections.Generic;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData;
namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Services
{
    /// <summary>
    /// Orders rows by ID (the method item the row stands for) only, so rows with the same ID compare
    /// as equal. Null rows throw.
    /// </summary>
    public class MethodDataComparer : IComparer<MethodDataBase>
    {
        public int Compare(MethodDataBase x, MethodDataBase y)
        {
            return x.ID.CompareTo(y.ID);
        }
    }
}
