/*
 * Top-level container for model mapping data. It holds the material mapping rules, a component
 * mapping rule and a component mapping result. It also defines the folder name, a file-name
 * template and the table names used to store these.
 */
using System.Xml.Serialization;
using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping;
using BriraLin.RAC.Core.DB.ModelMapping.ComponentMapping;
using System.Runtime.CompilerServices;

namespace BriraLin.RAC.Core.DB.ModelMapping
{
    public class ModelMappingData
    {
        #region 表名与列名

        public const string MODEL_MAPPING_FOLDER_NAME = "ModelMapping";
        /// <summary>
        /// Format template with one placeholder; for example, string.Format with 2 yields
        /// "ModelMapping2".
        /// </summary>
        public const string MODEL_MAPPING_MDB_FILE_NAME_TEMPLATE = "ModelMapping{0}";
        /// <summary>
        /// Six tables in all: one for component rules, one for component results and four
        /// MATERIAL_RULE_ tables.
        /// </summary>
        public const string TABLE_COMPONENT_RULE = "COMPONENT_RULE";
        public const string TABLE_COMPONENT_RESULT = "COMPONENT_RESULT";
        public const string TABLE_MATERIAL_RULE_TYPE = "MATERIAL_RULE_TYPE";
        public const string TABLE_MATERIAL_RULE_FAMILY = "MATERIAL_RULE_FAMILY";
        public const string TABLE_MATERIAL_RULE_PROP = "MATERIAL_RULE_PROP";
        public const string TABLE_MATERIAL_RULE_TYPE_PROP = "MATERIAL_RULE_TYPE_PROP";

        #endregion

        /// <summary>
        /// The private setters mean these members can only be replaced from inside this class; the
        /// constructor creates them empty.
        /// </summary>
        public MaterialMappingRules MaterialMappingRules { get; private set; }

        public ComponentMappingRule ComponentMappingRule { get; private set; }

        public ComponentMappingResult ComponentMappingResult { get; private set; }

        public ModelMappingData()
        {
            MaterialMappingRules = new MaterialMappingRules();
            ComponentMappingRule = new ComponentMappingRule();
            ComponentMappingResult = new ComponentMappingResult();
        }
        
    }
}
