/*
 * How a view draws its geometry; Undefined is 0, the enum's default value.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public enum DisplayStyle
	{
		Undefined = 0,
		Wireframe = 1,
		HLR = 2,
		Shading = 3,
		ShadingWithEdges = 4,
		Rendering = 5,
		Realistic = 6,
		FlatColors = 7,
		RealisticWithEdges = 8,
	}
}
