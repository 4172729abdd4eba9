
/*
 * Two modes; Modify is 0, so an unset field reads as Modify.
 */
namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.FamilyRename.Models
{
    public enum RenameMode
    {
        Modify,
        NeedDuplicate
    }
}
