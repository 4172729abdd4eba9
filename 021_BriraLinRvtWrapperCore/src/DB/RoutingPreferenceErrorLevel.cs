/*
 * Lists the error levels None, Warning and Error, valued 0 to 2.
 */
namespace BriraLin.RvtWrapper.Core.DB
{
    public enum RoutingPreferenceErrorLevel
    {
        None,
        Warning,
        Error,
    }
}
