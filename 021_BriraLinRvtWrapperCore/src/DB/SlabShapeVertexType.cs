/*
 * Lists vertex kinds. Invalid is 0, so a default value reads as Invalid.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
    public enum SlabShapeVertexType
    {
		Invalid,
		Corner,
		Edge,
		Interior
    }
}
