/*
 * Lists temporary view modes, valued 1 to 6, so the type's default of 0 names no mode.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
    public enum TemporaryViewMode
    {
		RevealHiddenElements = 1,
		TemporaryHideIsolate = 2,
		WorksharingDisplay = 3,
		TemporaryViewProperties = 4,
		Raytrace = 5,
		ExplodedView = 6
    }
}
