/*
 * What a reference search targets: elements, meshes, edges, curves, faces, or all.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public enum FindReferenceTarget
	{
		Element = 0,
		Mesh = 1,
		Edge = 2,
		Curve = 3,
		Face = 4,
		All = 5,
	}
}
