/*
 * Lists the junction kinds a routing preference can prefer: Tee or Tap.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
    public enum PreferredJunctionType
    {
        Tee,
        Tap
    }
}
