/*
 * Five kinds of edit. Null is 0, so an unset field reads as Null.
 */
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.FamilyRename.ViewModels;
using Microsoft.Practices.Prism.Regions;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.FamilyRename.Models
{
	public enum Operation
    {
        Null,
        Rename,
        Replace,
        Add,
        Delete
    }
}
