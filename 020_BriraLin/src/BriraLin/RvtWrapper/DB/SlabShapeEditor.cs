/*
 * Exposes a Revit slab shape editor through the wrapper interface. Each call unwraps its arguments
 * to the Revit objects they hold, forwards them to the held Revit editor, and wraps any Revit
 * result. Points go through ToRevitXYZ, and vertices returned by DrawPoint can be passed back to
 * DrawSplitLine or ModifySubElement, which unwrap them again.
 */
namespace BriraLin.RvtWrapper.DB
{
    public class SlabShapeEditor : BriraLin.RvtWrapper.Core.DB.ISlabShapeEditor
    {
        private Autodesk.Revit.DB.SlabShapeEditor rvtSlabShapeEditor;

        internal Autodesk.Revit.DB.SlabShapeEditor GetRvtSlabShapeEditor()
        {
            return this.rvtSlabShapeEditor;
        }

        private void SetRvtSlabShapeEditor(Autodesk.Revit.DB.SlabShapeEditor editor)
        {
            this.rvtSlabShapeEditor = editor;
        }

        internal SlabShapeEditor(Autodesk.Revit.DB.SlabShapeEditor editor)
        {
            this.SetRvtSlabShapeEditor(editor);
        }

        public bool IsEnabled
        {
            get
            {
				return this.GetRvtSlabShapeEditor().IsEnabled;
            }
        }

        /// <summary>
        /// Each call returns a new SlabShapeVertex wrapper, so repeated calls give distinct wrapper
        /// objects.
        /// </summary>
        public BriraLin.RvtWrapper.Core.DB.ISlabShapeVertex DrawPoint(BriraLin.RvtWrapper.Core.DB.XYZ point)
        {
            return new BriraLin.RvtWrapper.DB.SlabShapeVertex(this.GetRvtSlabShapeEditor().DrawPoint(point.ToRevitXYZ()));
        }

        /// <summary>
        /// Both vertices must be this layer's SlabShapeVertex; any other ISlabShapeVertex becomes
        /// null under as, and the call throws NullReferenceException.
        /// </summary>
        public BriraLin.RvtWrapper.Core.DB.ISlabShapeCreaseArray DrawSplitLine(BriraLin.RvtWrapper.Core.DB.ISlabShapeVertex vertex1, BriraLin.RvtWrapper.Core.DB.ISlabShapeVertex vertex2)
        {
			return (BriraLin.RvtWrapper.Core.DB.ISlabShapeCreaseArray)this.GetRvtSlabShapeEditor().DrawSplitLine((vertex1 as SlabShapeVertex).GetRvtSlabShapeVertex(), (vertex2 as SlabShapeVertex).GetRvtSlabShapeVertex());
        }

        public void Enable()
        {
			this.GetRvtSlabShapeEditor().Enable();
        }

        /// <summary>
        /// The crease must be this layer's SlabShapeCrease, and the height value is passed to Revit
        /// unchanged, with no unit conversion here.
        /// </summary>
        public void ModifySubElement(BriraLin.RvtWrapper.Core.DB.ISlabShapeCrease crease, double elevationAbove)
        {
			this.GetRvtSlabShapeEditor().ModifySubElement((crease as SlabShapeCrease).RvtSlabShapeCrease, elevationAbove);
        }

        public void ModifySubElement(BriraLin.RvtWrapper.Core.DB.ISlabShapeVertex vertex, double zValue)
        {
			this.GetRvtSlabShapeEditor().ModifySubElement((vertex as SlabShapeVertex).GetRvtSlabShapeVertex(), zValue);
        }
    }
}
