using System.Collections.Generic;
using System.Windows.Controls;

namespace BriraLin.RAC.UserInterfaces.UI.CheckComponent
{
    /// <summary>
    /// The kind of check the window runs: its deduction methods and which one is shown.
    /// </summary>
    public class CheckType
    {
        public CheckType()
        {
            DeductMethodionList = new List<DeductMethodion>();
        }

        /// <summary>The position of the deduction rule panel shown when the window closed.</summary>
        public int SelectedDeductMethodCalculateIndex { get; set; }

        public IList<DeductMethodion> DeductMethodionList { get; private set; }
    }

    /// <summary>
    /// One deduction method of a check and the rule value it is set to.
    /// </summary>
    public class DeductMethodion
    {
        public string DeductMethodionValue { get; set; }
    }

    /// <summary>
    /// A deduction rule panel of the check window: the rule value it is set to.
    /// </summary>
    public class CheckRuleModelbase : UserControl
    {
        public string CheckRuleValue { get; set; }
    }
}
