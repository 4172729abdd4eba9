/*
 * Event data: the integer Id of the modified rule item, plus a Mode.
 */
using System;

namespace BriraLin.RAC.Core.Core.RuleManager.RuleEventArgs
{
    public class RuleItemModifyEventArgs : EventArgs
    {
        public Int32 ModifiedRuleItemId { get; set; }
        public DB.Enum.Mode Mode { get; set; } 
    }
}
