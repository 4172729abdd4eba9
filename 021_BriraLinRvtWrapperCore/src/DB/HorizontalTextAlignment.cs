/*
 * Horizontal text alignment: left, center or right; Left is 0.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public enum HorizontalTextAlignment
	{
		Left = 0,
		Center = 1,
		Right = 2,
	}
}
