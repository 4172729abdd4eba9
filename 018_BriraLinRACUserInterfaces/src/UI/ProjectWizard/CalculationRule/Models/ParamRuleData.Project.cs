using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models
{
    /// <summary>
    /// A parameter rule row as the rule tree keeps it: its edit state, classes, component type and name,
    /// the rule's id and its calculation.
    /// </summary>
    public partial class ParamRuleData
    {
        public Mode OStatus { get; set; } = Mode.Null;

        public string FilterName { get; set; }

        public string BigClass { get; set; }

        public string SmallClass { get; set; }

        public ComponentType ComponentType { get; set; }

        public string ComponentName { get; set; }

        public int ParamId { get; set; }

        public int CalculateType { get; set; }

        public string Props { get; set; }
    }
}
