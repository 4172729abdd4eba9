/*
 * Supplies the GuoLiang ShuXing property, registered under the key SXLX. A value from GetFromPre
 * makes the property read-only, and OnValueListChange fills it. Otherwise a value stored on the
 * component is reused after SetDefValue records it. With neither present, a new editable system
 * property is built with a fixed lookup default. The lookup here names GuoLiangVzAdapter rather
 * than this class.
 */
using System;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Models.Impl;
using PropertyDefinition = BriraLin.RAC.Core.DB.Models.Impl.PropertyDefinition;

namespace BriraLin.RAC.ProfessionPropertyAdapter.MenChuangAdapters
{
    /// <summary>
    /// NonShared creation means every import gets a new adapter, so whatever SetDefValue sets stays
    /// with that one instance.
    /// </summary>
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.GuoLiang, "SXLX")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class GuoLiangSxlxAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
        public override ProfessionProperty GetComponentProp(ComponentDefine i)
        {
            var parentValue = this.GetFromPre(i);
            // A null parent value leaves the decision to the component's stored value, and then to
            // the fixed default.
            if (parentValue == null)
            {
                var val = GetCompPropValue(i, Category.PurchaseSpec.ShuXingName);
                if (val != null)
                {
                    this.SetDefValue(val);
                    return val;
                }
                else
                {
                    var prop = new PropertyDefinition(ComponentPropertyNames.PurchaseSpec_ShuXingName);
                    prop.PropertyInfo = new PropertyInfo()
                    {
                        IsSystemProp = true,
                        IsCanEdit = true,
                        ValueType = typeof(string)
                    };
                    // Fixed default pair, identical to the one PiaoChuangSXLXAdapter uses for the
                    // same property name.
                    prop.Value = new LookUpValue("钢", "HJ1");

                    // LookUpTypeName is taken from GuoLiangVzAdapter, the same type
                    // PiaoChuangSXLXAdapter names.
                    prop.PropertyInfo.LookUpInfo = new LookUpDefinition
                    {
                        AssemblyName = this.AssemblyName,
                        LookUpTypeName = typeof(GuoLiangVzAdapter).FullName
                    };
                    return prop;
                }
            }
            else
            {
                // The inherited branch sets no LookUpInfo, and the flags make the property a
                // non-system, non-editable one.
                var prop = new PropertyDefinition(ComponentPropertyNames.PurchaseSpec_ShuXingName);
                prop.PropertyInfo = new PropertyInfo()
                {
                    IsSystemProp = false,//不可编辑，继承自上一级构件
                    IsCanEdit = false,
                    ValueType = typeof(string)
                };
                // Fills prop from the parent value parentValue.
                OnValueListChange(parentValue, prop);
                return prop;
            }
        }
    }
}
