/*
 * A line break piece, carrying only the inherited formatting defaults.
 */
namespace BriraLin.RAC.UserInterfaces.Common.CommonWindows.TextObject
{
    public class LineBreakObject : InlineObject
    { 
        public LineBreakObject()
        {

        }
    }
}
