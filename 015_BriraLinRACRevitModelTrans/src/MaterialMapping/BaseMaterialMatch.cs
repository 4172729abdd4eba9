/*
 * Fills one material-related parameter of a model element from the mapping rules attached to its
 * component type, and each subclass picks which parameter by supplying MappingType. A caller first
 * hands over the element and component type through InitData, then calls MappingExecute.
 * MappingExecute walks the rules tagged with that mapping type in order and stops at the first one
 * that yields a non-empty name. Family-name rules take the name from text found in the element's
 * family name, while property rules read a parameter value and return the matching item's Value.
 * The result is left in IsMatch and MatchedElement, and the call returns null on success or a
 * message otherwise.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BriraLin.RAC.Core.BL.ModelMapping.MaterialMapping;
using BriraLin.RAC.Core.BL.ModelMapping.MaterialMapping.FamilyName;
using BriraLin.RAC.Core.BL.ModelMapping.MaterialMapping.Property;
using BriraLin.RAC.Core.BL.Parameters;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping;
using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping.FamilyName;
using BriraLin.RAC.Core.DB.ModelMapping.MaterialMapping.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.RevitModelTrans.MaterialMapping
{
    public abstract class BaseMaterialMatch : IMaterialMatch
    {
        public bool IsMatch { get; private set; }
        public IElement MatchedElement { get; private set; }
        private bool mMatchAllRule;
        private IElement mElement;
        private IList<ComponentType> mComponentTypes;
        private ComponentType mComponentType;

        public abstract MappingType MappingType { get; }

        /// <summary>
        /// Must run before MappingExecute, because the element and component type stored here are
        /// read there and by every matching helper. They stay in place until the next call replaces
        /// them.
        /// </summary>
        public void InitData(IElement ele, ComponentType comType)
        {
            mElement = ele;
            mComponentType = comType;
        }

        public virtual string MappingExecute()
        {
            // A rule belongs to this matcher when its Taxonomy string equals the enum name, for
            // example "QdGrade" for QdGradeMatch. If there are none, the call reports failure with
            // a message naming the component type and writes nothing.
            var mappingRules = mComponentType.MappingRules.Where(rule => rule.Taxonomy == MappingType.ToString());
            if (mappingRules == null || !mappingRules.Any())
            {
                IsMatch = false;
                return "类型" + mComponentType.Name + "匹配规则为空！";
            }

            string mappingTypeStr = "" + MappingType.ToString();
            var rules = mComponentType.MappingRules.Where(rule => rule.Taxonomy == mappingTypeStr);
            // When every rule is marked IsDefault, the loop below never accepts a result. The call
            // then ends with the no-match message even if a rule would have produced a name.
            mMatchAllRule = rules.All(rule => rule.IsDefault);

            string materialName;
            // List order decides precedence: the first rule that gives a non-empty name wins, and
            // later rules are not evaluated.
            foreach (var rule in rules)
            {
                materialName = "";
                if (rule is FamilyNameMappingRule)
                {
                    // The family-name kind is resolved from the first family-name rule of this
                    // mapping type, not from the rule being evaluated.
                    materialName = MatchByFamilyName((FamilyNameMappingRule)rule, GetFamilyNameType());
                }
                else if (rule is InstancePropertyMappingRule)
                {
                    // Each property rule calls GetRevitElementProperty, which loads the mapping
                    // XML from disk again.
                    materialName = MatchByInstanceProperty((InstancePropertyMappingRule)rule, GetRevitElementProperty());
                }
                else if (rule is TypePropertyMappingRule)
                {
                    materialName = MatchByTypeProperty((TypePropertyMappingRule)rule, GetRevitElementProperty());
                }
                if (mMatchAllRule == false && "" != materialName)
                {
                    MatchedElement = mElement;
                    // The target parameter follows MappingType. Any other MappingType value still
                    // sets IsMatch but writes no parameter.
                    if (MappingType.MaterialName == MappingType)
                    {
                        MatchedElement.TrySetParameterValue(ParameterNameManger.MaterialName(), materialName);
                    }
                    else if (MappingType.QdGrade == MappingType)
                    {
                        MatchedElement.TrySetParameterValue(ParameterNameManger.QDGrade(), materialName);
                    }
                    else if (MappingType.SJMaterial == MappingType)
                    {
                        MatchedElement.TrySetParameterValue(ParameterNameManger.SJMaterial(), materialName);
                    }

                    IsMatch = true;
                    // Null signals success, while every failure path returns a message string.
                    return null;
                }
            }
            IsMatch = false;
            return "未匹配到任何材料";
        }

        protected virtual string MatchByFamilyName(FamilyNameMappingRule rule, FamilyNameType type)
        {
            // The material name is the matched DisplayName text itself, not a separate value.
            // Returning an empty string lets MappingExecute move on to the next rule.
            var familyNameOptionArray = GetFamilyNameOptions(rule, type.ToString());
            foreach (var option in familyNameOptionArray)
            {
                return option;
            }
            return "";
        }

        protected virtual string MatchByInstanceProperty(InstancePropertyMappingRule rule, string revitElementProperty)
        {
            return ""+ GetRevitElementPropertyValue(rule, revitElementProperty, mElement) ;
        }

        protected virtual string MatchByTypeProperty(TypePropertyMappingRule rule, string revitElementProperty)
        {
                return "" +GetRevitElementPropertyValue(rule, revitElementProperty, mElement);
        }

        /// <summary>
        /// Considers items whose Taxonomy equals the property category name, with a null Taxonomy
        /// compared as empty. Returns the Value of the first item whose DisplayName occurs in the
        /// element parameter named by that item's Name. Example: a parameter value "C30 cast" with
        /// DisplayName "C30" returns that item's Value. A null category name matches no item, and
        /// an empty DisplayName matches any parameter value.
        /// </summary>
        private string GetRevitElementPropertyValue(PropertyMappingRule rule, string revitElementProperty, IElement ele)
        {
            var options = rule.Items.Where(item => (item.Taxonomy ?? "") == revitElementProperty);
            foreach (var option in options)
            {
                if ((""+mElement.GetParameterValue(option.Name)).Contains((""+option.DisplayName)))
                {
                    return (""+option.Value);
                }
            }
            return "";
        }
        

        /// <summary>
        /// Selects child component types that have a rule of this mapping type with an item whose
        /// DisplayName appears in materialName.
        /// </summary>
        private IList<ComponentType> GetComponentTypes(string materialName)
        {
            var mappingTypeStr = MappingType.ToString();
            return mComponentType.Children
                .Where(item =>
                    item.MappingRules.Count(
                        r => r.Taxonomy == mappingTypeStr && r.Items.Any(i => materialName.Contains(i.DisplayName))) > 0)
                .ToList();
        }
        /// <summary>
        /// Collects, in item order, the DisplayNames under the given Taxonomy key that are
        /// substrings of the element's family name.
        /// </summary>
        private IList<string> GetFamilyNameOptions(FamilyNameMappingRule rule, string keyname)
        {
            var rst = new List<string>();
            var options = rule.Items.Where(item => item.Taxonomy == keyname);
            foreach (var option in options)
            {
                if (mElement.FamilyName.Contains(option.DisplayName))
                {
                    rst.Add(option.DisplayName);
                }
            }
            return rst;
        }
        /// <summary>
        /// Prefers NameValue: if any NameValue item of the first family-name rule for this mapping
        /// type appears in the family name, NameValue is used. Otherwise FamilyName items are
        /// tried. It is called only from the family-name branch, so such a rule exists.
        /// </summary>
        private FamilyNameType GetFamilyNameType()
        {
            var familyNameType = FamilyNameType.NameValue;
            if (GetFamilyNameOptions(mComponentType.MappingRules.OfType<FamilyNameMappingRule>().FirstOrDefault(rule => rule.Taxonomy == MappingType.ToString()),
                    familyNameType.ToString())
                .Count <= 0)
            {
                familyNameType = FamilyNameType.FamilyName;
            }
            return familyNameType;
        }
        /// <summary>
        /// Returns the Name of the first taxonomy whose Taxonomy is "Property" in the mapping file
        /// chosen by workflow type. Type 0 uses the add-in task path and type 1 uses the bundled
        /// resource under the application base directory. Any other type leaves the name null,
        /// File.Exists returns false for null, and the result is null, just as when the file is
        /// missing.
        /// </summary>
        private string GetRevitElementProperty()
        {
            string name = null;
            if (BL.Util.SettingManager.GetInstance().GetWorkflowType() == 0)
            {
                name = BL.Util.SettingManager.ModelTransAddInTaskPath + @"\ModelMapping.xml";
            }
            else if (BL.Util.SettingManager.GetInstance().GetWorkflowType() == 1)
            {
                name = System.AppDomain.CurrentDomain.BaseDirectory + @"Resources\ModelTransAddInTaskModelMapping.xml";
            }
            if (!File.Exists(name))
            {
                return null;
            }
            var componentMappingManager = new ComponentMappingManager();
            componentMappingManager.LoadAllModelMappingData(name);

            const string property = "Property";
            foreach (var taxonomy in componentMappingManager.ComponentTaxonomies)
            {
                if(taxonomy.Taxonomy == property)
                {
                    return taxonomy.Name;
                }
            }
            return null;

        }
    }
}
