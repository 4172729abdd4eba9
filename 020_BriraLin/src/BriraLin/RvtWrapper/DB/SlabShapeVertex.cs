/*
 * Wraps one Revit slab shape vertex, set once by the internal constructor, and reports its
 * position as a wrapper XYZ via ToXYZ and its type as the wrapper enum.
 */
namespace BriraLin.RvtWrapper.DB
{
    public class SlabShapeVertex : BriraLin.RvtWrapper.Core.DB.ISlabShapeVertex
    {
        private Autodesk.Revit.DB.SlabShapeVertex rvtSlabShapeVertex;

        internal Autodesk.Revit.DB.SlabShapeVertex GetRvtSlabShapeVertex()
        {
            return this.rvtSlabShapeVertex;
        }

        private void SetRvtSlabShapeVertex(Autodesk.Revit.DB.SlabShapeVertex vertex)
        {
            this.rvtSlabShapeVertex = vertex;
        }

        internal SlabShapeVertex(Autodesk.Revit.DB.SlabShapeVertex vertex)
        {
            this.SetRvtSlabShapeVertex(vertex);
        }

        public BriraLin.RvtWrapper.Core.DB.XYZ Position
        {
			get
			{
				return this.GetRvtSlabShapeVertex().Position.ToXYZ();
			}
        }

        public BriraLin.RvtWrapper.Core.DB.SlabShapeVertexType VertexType
        {
			get
			{
				// The enum cast maps by numeric value, so the wrapper SlabShapeVertexType must
				// number its members as Revit does.
				return (BriraLin.RvtWrapper.Core.DB.SlabShapeVertexType)this.GetRvtSlabShapeVertex().VertexType;
			}
        }
    }
}
