using BriraLin.RAC.UserInterfaces.Common.GridSorter;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.FamilyRename.Services;
using BriraLin.RvtWrapper.Core.Transaction;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.FamilyRename.Models
{
    /// <summary>
    /// Modify is 0 and is the default for a new row.
    /// </summary>
    public enum RenameMode
    {
        Modify,
        NeedDuplicate
    }
}
