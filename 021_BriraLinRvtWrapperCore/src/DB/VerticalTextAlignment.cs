/*
 * Vertical text alignment; Middle is 2, after Bottom, so numeric order is not visual order.
 */
namespace BriraLin.RvtWrapper.Core.DB {
    public enum VerticalTextAlignment {
        Top = 0,
        Bottom = 1,
        Middle = 2,
    }
}
