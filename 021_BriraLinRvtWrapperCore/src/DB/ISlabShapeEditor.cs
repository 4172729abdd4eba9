/*
 * Declares an editor for a slab's shape: points and split lines are drawn, and vertices and
 * creases are then moved to new elevations.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
    public interface ISlabShapeEditor
    {
        bool IsEnabled { get; }

        ISlabShapeVertex DrawPoint(XYZ position);

        /// <summary>
        /// Takes two vertices, such as those returned by DrawPoint, and yields the resulting
        /// creases as an array.
        /// </summary>
        ISlabShapeCreaseArray DrawSplitLine(ISlabShapeVertex v1, ISlabShapeVertex v2);

        void Enable();

        void ModifySubElement(ISlabShapeCrease crease, double newElevation);

        void ModifySubElement(ISlabShapeVertex vertex, double newElevation);
    }
}
