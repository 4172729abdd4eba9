// Stand-in for Prism 4's Microsoft.Practices.Prism.Regions.IRegionManager (no vendor source
// recalled; written from the callers in the parts: it is only handed to a constructor).
namespace Microsoft.Practices.Prism.Regions
{
    public interface IRegionManager
    {
    }

    public class RegionManager : IRegionManager
    {
    }
}
