/*
 * Visibility states; Visible is 0 and therefore the default.
 */
namespace BriraLin.RvtWrapper.Core.DB {
    public enum Visibility {
        Visible = 0,
        Highlight = 1,
        Contextual = 2,
        Invisible = 3,
    }
}
