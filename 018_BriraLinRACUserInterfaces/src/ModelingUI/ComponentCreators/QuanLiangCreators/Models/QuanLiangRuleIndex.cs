/*
 * Null is 0, the default; RuleOne to RuleThree are 1 to 3.
 */
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.QuanLiangCreators.Models
{
    public enum QuanLiangRuleIndex
    {
        Null,
        RuleOne,
        RuleTwo,
        RuleThree
    }
}
