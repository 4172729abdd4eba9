/*
 * Maps the Revit flexible duct type onto IFlexDuctType, inheriting everything from MEPCurveType
 * and adding no members of its own.
 */
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.DB.Mechanical;

// ReSharper disable once CheckNamespace
namespace BriraLin.RvtWrapper.DB.Mechanical
{
    [Mappings.WrapperMapping( typeof( Autodesk.Revit.DB.Mechanical.FlexDuctType ), typeof( IFlexDuctType ), typeof( FlexDuctType ) )]
    public class FlexDuctType : MEPCurveType, IFlexDuctType
    {
    }
}
