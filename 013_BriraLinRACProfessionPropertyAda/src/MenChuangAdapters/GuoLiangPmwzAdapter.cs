/*
 * Supplies the GuoLiang PingMianWeiZhi property, registered under the key PMWZ. The branch is
 * chosen by GetFromStockValue for the ShuXing property rather than by GetFromPre. A non-null stock
 * value gives a read-only property, filled by OnValueListChange, that still carries this type's
 * lookup. A null stock value falls back to the stored component value, and failing that to an
 * editable default. The static constructor also adds a handler to the inherited static
 * ListChanged.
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
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.GuoLiang, "PMWZ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class GuoLiangPmwzAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {

        /// <summary>
        /// This runs once, before the type is first used. It adds a handler that builds a
        /// LookUpValue from GetDefaultValue for the PingMianWeiZhi name, with null as its second
        /// part. ListChanged is a static member reached from a static context, so the handler stays
        /// attached for the life of the process. Handlers added by other adapter types sit on the
        /// same member when they share the ancestor that declares it.
        /// </summary>
        static GuoLiangPmwzAdapter()
        {
            ListChanged += (i, o) =>
            {
                string defVal = GetDefaultValue(i,o, Category.PurchaseSpec.PingMianWeiZhiName);
                return new LookUpValue(defVal, null);
            };
        }
        public override ProfessionProperty GetComponentProp(ComponentDefine i)
        {
            // The key read here is ShuXing, not PingMianWeiZhi, so this property's editability
            // follows that other property's stock value.
            var stockValue = GetFromStockValue(Category.PurchaseSpec.ShuXingName);
            if (stockValue == null)
            {
                var val = GetCompPropValue(i, Category.PurchaseSpec.PingMianWeiZhiName);
                if (val != null)
                {
                    this.SetDefValue(val);
                    return val;
                }
                else
                {
                    var prop = new PropertyDefinition(ComponentPropertyNames.PurchaseSpec_PingMianWeiZhiName);
                    prop.PropertyInfo = new PropertyInfo()
                    {
                        IsSystemProp = true,
                        IsCanEdit = true,
                        ValueType = typeof(string)
                    };
                    // This default pair applies only when there is neither a stock value nor a
                    // stored value.
                    prop.Value = new LookUpValue("左", "ZZ");

                    prop.PropertyInfo.LookUpInfo = new LookUpDefinition
                    {
                        AssemblyName = this.AssemblyName,
                        LookUpTypeName = typeof(GuoLiangPmwzAdapter).FullName
                    };

                    return prop;
                }
            }
            else
            {
                // Unlike the JGLX and LCWZ inherited branches, this read-only property still gets
                // LookUpInfo pointing at this type.
                var prop = new PropertyDefinition(ComponentPropertyNames.PurchaseSpec_PingMianWeiZhiName);
                prop.PropertyInfo = new PropertyInfo()
                {
                    IsSystemProp = false,//不可编辑，继承自上一级构件
                    IsCanEdit = false,
                    ValueType = typeof(string),
                    LookUpInfo = new LookUpDefinition
                    {
                        AssemblyName = this.AssemblyName,
                        LookUpTypeName = typeof(GuoLiangPmwzAdapter).FullName,
                    }
                };
                // Fills prop from the stock value stockValue; prop is returned as OnValueListChange leaves
                // it.
                OnValueListChange(stockValue, prop);
                return prop;
            }
        }
    }
}
