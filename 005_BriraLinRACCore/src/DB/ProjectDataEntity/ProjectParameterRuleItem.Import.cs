using BriraLin.RAC.Core.DB.Enum;

namespace BriraLin.RAC.Core.DB.ProjectDataEntity
{
    /// <summary>
    /// An imported parameter rule's component type, edit state, rule item, name, quantity item and
    /// calculation (the rule screens' import); not kept in the project file.
    /// </summary>
    public partial class ProjectParameterRuleItem
    {
        [System.Xml.Serialization.XmlIgnore]
        public int GCRuleType { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public Mode RStatus { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public int RuleItemID { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public string RuleName { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public int ProjectComponentCalRuleID { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public string GCRuleItemName { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public int CalType { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public string CalValues { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public string ComponentName { get; set; }
    }
}
