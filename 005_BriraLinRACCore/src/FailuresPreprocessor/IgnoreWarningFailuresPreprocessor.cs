/*
 * Applies the base class's failure handling unchanged and adds no behaviour of its own.
 */
namespace BriraLin.RAC.Core.FailuresPreprocessor
{
    using BriraLin.RvtWrapper.Core.DB;
    
    public class IgnoreWarningFailuresPreprocessor : BaseFailuresPreprocessor
    {
    }
}
