/*
 * Wraps a Revit GutterType for IGutterType; ToRevitGutterType is the cast Gutter2 uses to hand a
 * chosen type back to Revit.
 */
namespace GutterTypes
{
    using BriraLin.RvtWrapper.Core.DB;
    using BriraLin.RvtWrapper.Core.DB.Architecture;
    using HostedSweepTypes;

    [Mappings.WrapperMapping(typeof(Autodesk.Revit.DB.Architecture.GutterType), typeof(IGutterType), typeof(GutterType2))]
    internal class GutterType2 : HostedSweepTypeWrapper, IGutterType
    {
        internal Autodesk.Revit.DB.Architecture.GutterType ToRevitGutterType()
        {
            return (Autodesk.Revit.DB.Architecture.GutterType)this._Ix;
        }
    }
}
