using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.Core.DB.ProjectDataEntity
{
    /// <summary>
    /// What a parameter calculator reads and leaves on a rule item when it applies the rule.
    /// </summary>
    public partial class ProjectParameterRuleItem
    {
        private IList<RuleParameter> m_parameters = new List<RuleParameter>();
        private readonly IList<double> m_rangeResult = new List<double>();

        /// <summary>
        /// The values the rule is set with, in the order of its option sheet; each named by its cell.
        /// </summary>
        public IList<RuleParameter> Parameters
        {
            get { return m_parameters; }
            set { m_parameters = value ?? new List<RuleParameter>(); }
        }

        /// <summary>
        /// The component the rule is applied to.
        /// </summary>
        public ModelInstance Component { get; set; }

        /// <summary>
        /// The value the rule gave the component.
        /// </summary>
        public double RuleParaValue { get; set; }

        /// <summary>
        /// For each face counted in RuleParaValue: its range, then its side.
        /// </summary>
        public IList<double> RangeResult
        {
            get { return m_rangeResult; }
        }
    }

    /// <summary>
    /// One value of a parameter rule, as text, named by its cell in the rule's option sheet.
    /// </summary>
    public class RuleParameter
    {
        public RuleParameter()
        {
        }

        public RuleParameter(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        public string Value { get; set; }
    }
}
