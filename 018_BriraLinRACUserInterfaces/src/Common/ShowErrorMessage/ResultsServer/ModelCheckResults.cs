using System;

namespace BriraLin.RAC.Services
{
    /// <summary>One ignored or checked finding as the results server keeps it.</summary>
    public class ModelCheckResults
    {
        public string Name { get; set; }

        public string RevitModelInstanceUniqueId { get; set; }

        public string ModelCheckRuleUniqueId { get; set; }

        public ModelCheckRuleValueType ModelCheckRuleValueType { get; set; }

        public string ModelCheckRuleValue { get; set; }

        public bool NeedChecked { get; set; }

        public DateTime ModelCheckCheckedTime { get; set; }

        public string ModelObjectUniqueId { get; set; }

        public bool ReadOnly { get; set; }

        public bool IsUpers { get; set; }
    }
}
