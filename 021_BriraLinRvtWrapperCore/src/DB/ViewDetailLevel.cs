/*
 * Detail levels numbered Coarse to Fine; Undefined is 0 and therefore the default.
 */
namespace BriraLin.RvtWrapper.Core.DB {
    public enum ViewDetailLevel {
        Undefined = 0,
        Coarse = 1,
        Medium = 2,
        Fine = 3,
    }
}
