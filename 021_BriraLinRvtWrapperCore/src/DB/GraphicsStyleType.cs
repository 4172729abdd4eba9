/*
 * Projection or cut style; no member is 0, the enum's default.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public enum GraphicsStyleType
	{
		Projection = 1,
		Cut = 2,
	}
}
