/*
 * Site subregion exposing its host's id and its topography surface; unlike most contracts here, it
 * does not extend IElement.
 */
using BriraLin.RvtWrapper.Core.ApplicationServices;

namespace BriraLin.RvtWrapper.Core.DB.Architecture
{
    public interface ISiteSubRegion {	
		IElementId HostId {
			get; }
		ITopographySurface TopographySurface {
			get; }
	}
}
