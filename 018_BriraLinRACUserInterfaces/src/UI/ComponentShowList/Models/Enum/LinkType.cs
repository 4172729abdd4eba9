/*
 * Two link sources; Revit, value 0, is what an unset field holds.
 */
namespace BriraLin.RAC.UserInterfaces.UI.ComponentShowList.Models.Enum
{
    public enum LinkType
    {
        Revit,
        CAD
    }
}
