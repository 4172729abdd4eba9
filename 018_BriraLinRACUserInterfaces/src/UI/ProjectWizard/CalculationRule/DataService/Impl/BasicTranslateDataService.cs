/*
 * Builds the option lists and applies the selections for the calculation-rule wizard, reading and
 * writing through the MEF-injected model manager. GetBaseTranslateData takes the rule tasks for a
 * component type, drops one named group and converts the rest for display.
 * GetAttibuteCombinationData splits a stored combination string into items. For each valid item it
 * emits rows for the property itself, for an effect-type parameter, for the property set's child
 * properties and for family type properties. The two update methods write the chosen values onto
 * the manager's shared ProOutputFlexData and then rebuild ProOutputFlexDataCol from its
 * ChildrenList.
 */
using BriraLin.RAC.Core.DB.Common;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Factory;
using BriraLin.RAC.Core.DB.Output.OutputRule;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService.Core;
using BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.Models;
using BriraLin.RAC.UserInterfaces.Common;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Text;

namespace BriraLin.RAC.UserInterfaces.UI.ProjectWizard.CalculationRule.DataService.Impl
{
    /// <summary>
    /// 基础转换数据服务
    /// </summary>
    [Export(typeof(IBasicTranslateDataService))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class BasicTranslateDataService : IBasicTranslateDataService
    {
        /// <summary>
        /// 内存数据管理器
        /// </summary>
        BriraLin.RAC.Core.Core.RevitModel.IRevitModelManager _modelManage;
        /// <summary>
        /// MEF sets this through the property setter, and every method dereferences _modelManage
        /// without a null check, so composition must happen before any call.
        /// </summary>
        [Import]
        public BriraLin.RAC.Core.Core.RevitModel.IRevitModelManager RMDataManage
        {
            get { return _modelManage; }
            set { _modelManage = value; }
        }

        /// <summary>
        /// 获取基础转换数据
        /// </summary>
        /// <param name="type"></param>
        /// <param name="flexData"></param>
        /// <param name="selectValue"></param>
        /// <returns></returns>
        public ObservableCollection<BasicConversionData> GetBaseTranslateData(ComponentType type, ProjOutputFlexData flexData,string selectValue)
        {
            var result = new ObservableCollection<BasicConversionData>();

            // The rule tasks for the given component type come from the quantities calculation
            // manager; the other two parameters play no part in the result.
            var taskList = _modelManage.QuantitiesCalculationManager.GetRuleTask(type);

            var ruleList = new List<ProjQuantitRule>();
            foreach(var rule in taskList)
            { 
                // Rules whose BimRuleItem.BaseName equals the literal group name are excluded;
                // every other rule is kept in its original order.
                if(rule.BimRuleItem.BaseName != "群表")
                    ruleList.Add(rule);
            }

            // The converter's collection replaces the empty one created above, so the caller
            // receives the converted list of the filtered rules.
            result = InterfaceConverter<ProjQuantitRule, BasicConversionData>.Convert(ruleList);
            return result;
        }

        /// <summary>
        /// 获取属性组合数据
        /// </summary>
        /// <param name="type"></param>
        /// <param name="flexData"></param>
        /// <param name="epanding"></param>
        /// <returns></returns>
        public ObservableCollection<ProjOutputFlexData> GetAttibuteCombinationData(ComponentType type, ProjOutputFlexData flexData, bool epanding)
        {
            var result = new ObservableCollection<ProjOutputFlexData>();
            try
            {
                // The stored combination is looked up by the flex data's QuantitiesCombinationID;
                // an empty or null items string yields an empty collection.
                var rule = _modelManage.QuantitiesCalculationManager.GetQuantitiesById(flexData.QuantitiesCombinationID);
                if (string.IsNullOrEmpty(rule.QuantitiesCombinationItems))
                    return result;

                // Items are '#'-separated and blank segments are filtered out, so "#a##b#" yields
                // two items.
                var strs = rule.QuantitiesCombinationItems.Split('#');
                foreach (var outputQuantitiesCombinationItem in strs.ToList().Filter(str => !str.IsNullOrWhiteSpace()))
                {
                    var combinationitem = new QuantitiesCombinationItem();
                    // ValueStr is the only input set before PropertyId, Value and ValueExpressType
                    // are read, so those come from this string; items with an id of zero or less
                    // are skipped.
                    combinationitem.ValueStr = outputQuantitiesCombinationItem;
                    if (combinationitem.PropertyId <= 0)
                        continue;

                    // checkType is None for a None or part component type, otherwise the type's
                    // property-set type; it later gates the PSetName assignment and the
                    // child-property filter.
                    var checkType = (long)ComponentType.None == (long)type || type.IsPart() ? ComponentType.None : type.ParseToPSetType();
                    var property = _modelManage.QuantitiesCalculationManager.GetPropertyById(combinationitem.PropertyId);
                    if (property == null)
                        continue;
                    // When the type's GetStringValue2 text is non-empty, properties whose
                    // ApplyForComponentTypes does not contain it are skipped; an empty text
                    // applies no filter.
                    if (type.GetStringValue2() != "" && !property.ApplyForComponentTypes.ContainValue(type.GetStringValue2()))
                    {
                        continue;
                    }

                    // With epanding false the loop ends at the first item that passes the checks
                    // above, before anything is added, so the result stays empty.
                    if (!epanding)
                        break;

                    //添加自身属性组
                    var data = new ProjOutputFlexData()
                    {
                        Type = type,
                        PropertyName = property.ParameterName,
                        PropertyDataType = property.Type,
                        ValueUnit = "",
                        PropertyArray = property.DataType,
                        ShowState = false,
                        ValueToRevit = property.ValueToRevit,
                        ShowStateComboBox = false,
                        Value = combinationitem.Value,
                        PropertyId = combinationitem.PropertyId,
                        ValueExpressType = combinationitem.ValueExpressType
                    };
                    // ApplyToElementTypes is split on ',', ';' and '#' and each part is parsed as
                    // a long; for example "12;34" matches a type whose value is 34. A non-numeric
                    // part makes long.Parse throw, which the catch below rethrows as the generic
                    // error.
                    if (checkType != ComponentType.None && property.ApplyToElementTypes.Split(',', ';', '#').Select(i => long.Parse(i.Trim())).Contains((long)type))
                    {
                        var pSet = _modelManage.DataStorageManager.GetPSetByName(property.PSetName);
                        // PSetName is attached only when the named set exists and its ElementType
                        // equals checkType; otherwise the row is added without a set name.
                        if (pSet != null && pSet.ElementType == checkType)
                        {
                            data.PSetName = property.PSetName;
                        }
                    }
                    result.Add(data);



                    //添加参数类型系统属性组
                    var effectttType = type.ParseToEffectType();
                    // A second row is added when the type maps to an effect type whose trimmed
                    // description finds a parameter-type property. That row carries the effect
                    // type and that property's id, but it keeps the combination item's value and
                    // express type.
                    if(effectttType != ComponentType.None)
                    {
                        var desc = effectttType.GetDescription().Trim();
                        if(!string.IsNullOrWhiteSpace(desc))
                        {
                            var paraProperty = _modelManage.QuantitiesCalculationManager.GetPropertyByParameterType(desc);
                            if(paraProperty != null)
                            {
                                var data1 = new ProjOutputFlexData()
                                {
                                    Type = effectttType,
                                    PropertyName = paraProperty.ParameterName,
                                    PropertyDataType = paraProperty.Type,
                                    ValueUnit = "",
                                    PropertyArray = paraProperty.DataType,
                                    ShowState = false,
                                    ValueToRevit = paraProperty.ValueToRevit,
                                    ShowStateComboBox = false,
                                    Value = combinationitem.Value,
                                    PropertyId = paraProperty.Id,
                                    ValueExpressType = combinationitem.ValueExpressType
                                };
                                result.Add(data1);
                            }
                        }
                    }
                        


                    //属性组子属性
                    if (!string.IsNullOrWhiteSpace(property.PSetName))
                    {
                        // Child rows are built only when the property names a set that exists, and
                        // only normal-flagged properties of that set are taken.
                        var pSet = _modelManage.DataStorageManager.GetPSetByName(property.PSetName);
                        if (pSet != null)
                        {
                            var properties = _modelManage.QuantitiesCalculationManager.GetPropertiesByPSetName(pSet.PSetName).Filter(p => p.Flag == (long)ProjQuantitRuleFlags.IsNormal);
                            // For non-part check types, children are kept if the set's ElementType
                            // equals checkType, which keeps the whole set, or if the child's
                            // ApplyToElementTypes lists the type.
                            if (checkType != ComponentType.None && !typeof(PartComponentType).IsAssignableFrom(checkType.GetType()))
                            {
                                properties = properties.ToList().Filter(p => checkType == pSet.ElementType || p.ApplyToElementTypes.Split(',', ';', '#').Select(i => long.Parse(i.Trim())).Contains((long)type));
                            }
                            if (properties != null)
                            {
                                foreach (var propertyModel in properties)
                                {
                                    // Child rows are named parent.child, for example "Size" and
                                    // "Width" give "Size.Width", and they reuse the combination
                                    // item's value and express type.
                                    var data2 = new ProjOutputFlexData()
                                    {
                                        Type = type,
                                        PropertyName = property.ParameterName + "." + propertyModel.ParameterName,
                                        PropertyDataType = propertyModel.Type,
                                        ValueUnit = "",
                                        PropertyArray = propertyModel.DataType,
                                        ShowState = false,
                                        ValueToRevit = propertyModel.ValueToRevit,
                                        ShowStateComboBox = false,
                                        Value = combinationitem.Value,
                                        PropertyId = propertyModel.Id,
                                        PSetName = pSet.PSetName,
                                        ValueExpressType = combinationitem.ValueExpressType
                                    };

                                    result.Add(data2);
                                }
                            }
                        }
                    }

                    //获取族类实例参数
                    if (type.ParseToEffectType() == ComponentType.Family || type.ParseToEffectType() == ComponentType.FamilyInstance)
                    {
                        // The instance lists and tips are filled by GetFamilyPropertyIds but are
                        // not read here; only the returned type properties produce rows.
                        var instanceProperties = new List<ProjQuantitRule>();
                        var instanceUnProperties = new List<ProjQuantitRule>();
                        string tips = "";
                        var typepropertyElementByType = _modelManage.DataStorageManager.GetFamilyPropertyIds(type, out instanceProperties, out instanceUnProperties, out tips);
                        foreach (var pro in typepropertyElementByType)
                        {
                            // Properties with an undefined value type or a non-normal flag are
                            // skipped.
                            if (pro.Type == PropertyValueType.Undefined || pro.Flag != (long)ProjQuantitRuleFlags.IsNormal)
                                continue;

                            // Family rows share one fixed group label, which is used both as the
                            // name prefix and as PSetName.
                            var data2 = new ProjOutputFlexData()
                            {
                                Type = type,
                                PropertyName = "族类属性."+pro.ParameterName,
                                PropertyDataType = pro.Type,
                                ValueUnit = "",
                                PropertyArray = pro.DataType,
                                ShowState = false,
                                ValueToRevit = pro.ValueToRevit,
                                ShowStateComboBox = false,
                                Value = combinationitem.Value,
                                PropertyId = pro.Id,
                                PSetName = "族类属性",
                                ValueExpressType = combinationitem.ValueExpressType
                            };

                            result.Add(data2);
                        }
                    }
                }
            }
            catch
            {
                // Every exception in the block is replaced by this one with a fixed message, and
                // the original is not attached as an inner exception.
                throw new Exception("获取属性组合数据出错");
            }
            return result;
        }

        /// <summary>
        /// 更新基础转换数据
        /// </summary>
        /// <param name="type"></param>
        /// <param name="data"></param>
        public void UpdateBasicTranslate(ComponentType type, BasicConversionData data)
        {
            // Only the shared ProOutputFlexData is changed; the type argument is not used.
            _modelManage.ProOutputFlexData.SepcificationPropertyValue = data.SpecificationValue;
            _modelManage.ProOutputFlexData.CalculatiOnRulePropertyValue = data.CalculationRule;

            // The collection is cleared and then refilled from ChildrenList, so it mirrors the
            // children in order and holds no duplicates from earlier calls.
            _modelManage.ProOutputFlexDataCol.Clear();
            foreach (var item in _modelManage.ProOutputFlexData.ChildrenList)
            {
                _modelManage.ProOutputFlexDataCol.Add(item);
            }
        }
        /// <summary>
        /// 更新属性组合
        /// </summary>
        /// <param name="type"></param>
        /// <param name="flexData"></param>
        /// <param name="epanding"></param>
        public void UpDatePropertyCombination(ComponentType type, ProjOutputFlexData flexData, bool epanding)
        {
            // Only the property-combination id is copied; the collection is then rebuilt the same
            // way as in UpdateBasicTranslate.
            _modelManage.ProOutputFlexData.PropertyCombinationID = flexData.PropertyCombinationID;

            _modelManage.ProOutputFlexDataCol.Clear();
            foreach (var item in _modelManage.ProOutputFlexData.ChildrenList)
            {
                _modelManage.ProOutputFlexDataCol.Add(item);
            }
        }
    }
}
