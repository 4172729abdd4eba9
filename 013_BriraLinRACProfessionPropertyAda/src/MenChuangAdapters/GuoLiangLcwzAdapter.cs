/*
 * Supplies the GuoLiang purchase-spec LaCongWeiZhi property, registered under the key LCWZ.
 * GetComponentProp first asks GetFromPre for a value from the preceding component and, when one
 * exists, returns a read-only property filled by OnValueListChange. Otherwise a value already
 * stored on the component is reused and passed to SetDefValue. If there is none, a new editable
 * system property is built with a fixed lookup default.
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
    /// Because the creation policy is NonShared, each import receives its own instance of this
    /// adapter.
    /// </summary>
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.GuoLiang, "LCWZ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class GuoLiangLcwzAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
        public override ProfessionProperty GetComponentProp(ComponentDefine i)
        {
            var parentValue = this.GetFromPre(i);
            // The inherited value takes precedence over anything stored on the component itself.
            if (parentValue == null)
            {
                var val = GetCompPropValue(i, Category.PurchaseSpec.LaCongWeiZhiName);
                if (val != null)
                {
                    // Reusing the stored property keeps the user's earlier choice, and SetDefValue
                    // records it on this adapter first.
                    this.SetDefValue(val);
                    return val;
                }
                else
                {
                    var prop = new PropertyDefinition(ComponentPropertyNames.PurchaseSpec_LaCongWeiZhiName);
                    prop.PropertyInfo = new PropertyInfo()
                    {
                        IsSystemProp = true,
                        IsCanEdit = true,
                        ValueType = typeof(string)
                    };
                    // This fixed default pair is the starting value only when nothing is inherited
                    // or stored.
                    prop.Value = new LookUpValue("木工板衣柜立面", "MXGP");

                    // The lookup definition points at this adapter's own type in its assembly.
                    prop.PropertyInfo.LookUpInfo = new LookUpDefinition
                    {
                        AssemblyName = this.AssemblyName,
                        LookUpTypeName = typeof(GuoLiangLcwzAdapter).FullName
                    };
                    return prop;
                }
            }
            else
            {
                // The inherited branch builds a property that cannot be edited and has no lookup
                // attached before OnValueListChange fills it.
                var prop = new PropertyDefinition(ComponentPropertyNames.PurchaseSpec_LaCongWeiZhiName);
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
