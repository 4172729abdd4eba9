/*
 * Wraps a Revit slab edge type as ISlabEdgeType, with the attribute pairing the Revit, interface
 * and wrapper types.
 */
namespace BriraLin.RvtWrapper.DB
{
    [TypeMatcher(typeof(Autodesk.Revit.DB.SlabEdgeType), typeof (BriraLin.RvtWrapper.Core.DB.ISlabEdgeType),typeof(SlabEdgeType))]
    internal class SlabEdgeType : HostObjAttributes, BriraLin.RvtWrapper.Core.DB.ISlabEdgeType
    {
        public Autodesk.Revit.DB.SlabEdgeType RvtSlabEdgeType
        {
            // Casts the base class's stored element back to SlabEdgeType.
            get { return (Autodesk.Revit.DB.SlabEdgeType) RvtElement; }
        }

        public SlabEdgeType(Autodesk.Revit.DB.SlabEdgeType slabEdgeType) : base(slabEdgeType)
        {
        }
    }
}
