/*
 * Base for property-based material mapping rules, holding fixed column names, a default rule item
 * and the allowed mapping types and property names. Each rule keeps its own items, a level and an
 * in-use flag. PropertyMappingRuleItem is one row of such a rule.
 */
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using System.Collections.Generic;

namespace BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping.Property
{
    /// <summary>
    /// 属性材料匹配规则。
    /// </summary>
    public abstract class PropertyMappingRule : IMaterialMappingRule
    {
        #region 表名与列名

        /// <summary>
        /// These are the column names under which a rule item's type, component names and property
        /// names are stored.
        /// </summary>
        public const string COLUMN_TYPE = "TYPE";
        public const string COLUMN_COMPONENTNAMES = "COMPONENTNAMES";
        public const string COLUMN_PROPERTYNAMES = "PROPERTYNAMES";

        #endregion

        /// <summary>
        /// A shared template row whose values are taken from MappingTypes and PropertyNames.
        /// Because it is a single static instance with settable properties, any change to it is
        /// seen everywhere.
        /// </summary>
        public static readonly PropertyMappingRuleItem DefaultRuleItem = new PropertyMappingRuleItem
            {
                ComponentNames = "墙",
                MappingTypeStr = "解析构件名称全名",
                PropertyName = "可选属性名称"
            };
        private static readonly IList<string> MappingTypeList = new List<string> {"解析构件名称全名", "解析构件名称类型"};
        private static readonly IList<string> PropertyNameList = new List<string> {"可选属性名称"};
        #region Properties
        public abstract MaterialSourceType SourceType { get; }
        /// <summary>
        /// These return the static lists themselves, so adding to them changes the choices for
        /// every rule.
        /// </summary>
        public static IList<string> MappingTypes { get { return MappingTypeList; } }       
        public static IList<string> PropertyNames { get { return PropertyNameList; } }
        public IList<PropertyMappingRuleItem> RuleItems { get; private set; }
        public int Level { get; set; }
        public bool IsInUse { get; set; }

        /// <summary>
        /// The rule as its description shows it.
        /// </summary>
        public string FamilyNameRule { get; set; }
        #endregion

        #region Constructor
        protected PropertyMappingRule()
        {
            RuleItems = new List<PropertyMappingRuleItem>();
            // New rules start at level 100 and in use. Each derived type supplies SourceType.
            Level = 100;
            IsInUse = true;
        }
        #endregion
    }

    /// <summary>
    /// This holds text only. MappingTypeStr is stored as a string and is not checked against
    /// MappingTypes here.
    /// </summary>
    public class PropertyMappingRuleItem
    {
        #region Properties
        public string ComponentNames { get; set; }
        public string PropertyName { get; set; }
        public string MappingTypeStr { get; set; }

        /// <summary>
        /// While the rows are edited: the row's number (none for a new row), its place and its rule's source
        /// type (the name of the MaterialSourceType).
        /// </summary>
        public int? Id { get; set; }
        public int SortIndex { get; set; }
        public string MaterialSourceType { get; set; }
        #endregion
    }
}
