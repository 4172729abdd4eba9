/*
 * Gives the base face of the extrusion being analysed.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
	public interface IExtrusionAnalyzer
	{
		IFace GetExtrusionBase();
	}
}
