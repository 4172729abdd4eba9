/*
 * Declares one vertex of a shaped slab by its position and vertex type.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
    public interface ISlabShapeVertex
    {
        XYZ Position { get; }
        SlabShapeVertexType VertexType { get; }
    }
}
