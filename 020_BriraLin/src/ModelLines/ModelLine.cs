/*
 * Maps Revit model lines to this internal model curve subclass, which adds no members.
 */
namespace ModelLines
{
    [Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.ModelLine), typeof(BriraLin.RvtWrapper.Core.DB.IModelLine), typeof(ModelLine))]
    internal class ModelLine : 
        BriraLin.RvtWrapper.DB.ModelCurve, 
        BriraLin.RvtWrapper.Core.DB.IModelLine
    {
    }
}
