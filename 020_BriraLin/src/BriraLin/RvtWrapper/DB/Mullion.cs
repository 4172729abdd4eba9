/*
 * Marks Revit mullions as wrapped by this family instance subclass.
 */
namespace BriraLin.RvtWrapper.DB
{
    using Core.DB;

    [Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.Mullion), typeof(Core.DB.IMullion), typeof(Mullion))]
    public class Mullion :
        FamilyInstance,
        IMullion
    {
    }
}
