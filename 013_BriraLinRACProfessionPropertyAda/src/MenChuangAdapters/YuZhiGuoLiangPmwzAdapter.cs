/*
 * Supplies the YuZhiGuoLiang PingMianWeiZhi property, registered under the key PMWZ, and mirrors
 * the GuoLiang PMWZ adapter. GetFromStockValue for the ShuXing property chooses the branch. A
 * non-null stock value gives a read-only property filled by OnValueListChange that keeps this
 * type's lookup. A null stock value leads to the stored component value, or else to an editable
 * default. The static constructor hooks a default-value handler into the inherited static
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
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.YuZhiGuoLiang, "PMWZ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YuZhiGuoLiangPmwzAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {

        /// <summary>
        /// This runs once per process, before the type is first used. The handler wraps
        /// GetDefaultValue for the PingMianWeiZhi name in a LookUpValue with a null second part.
        /// Because ListChanged is static, it also receives the handler the GuoLiang PMWZ adapter
        /// adds when both share the ancestor that declares it. When a multicast delegate returns a
        /// value, only the last handler's result comes back to the caller.
        /// </summary>
        static YuZhiGuoLiangPmwzAdapter()
        {
            ListChanged += (i, o) =>
            {
                string defVal = GetDefaultValue(i, o, Category.PurchaseSpec.PingMianWeiZhiName);
                return new LookUpValue(defVal, null);
            };
        }

        public override ProfessionProperty GetComponentProp(ComponentDefine i)
        {
            // Editability depends on the ShuXing stock value rather than on the property being
            // built.
            var stockValue = GetFromStockValue(Category.PurchaseSpec.ShuXingName);
            if (stockValue == null)
            {
                var val = GetCompPropValue(i, Category.PurchaseSpec.PingMianWeiZhiName);
                // With no stock value, a property already stored on the component is reused, and
                // SetDefValue records it first.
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
                    // This is the fallback pair when neither a stock value nor a stored value is
                    // present.
                    prop.Value = new LookUpValue("左", "ZZ");

                    prop.PropertyInfo.LookUpInfo = new LookUpDefinition
                    {
                        AssemblyName = this.AssemblyName,
                        LookUpTypeName = typeof(YuZhiGuoLiangPmwzAdapter).FullName,
                    };

                    return prop;
                }
            }
            else
            {
                // The read-only branch keeps LookUpInfo, so the returned property still names this
                // type's lookup even though it cannot be edited.
                var prop = new PropertyDefinition(ComponentPropertyNames.PurchaseSpec_PingMianWeiZhiName);
                prop.PropertyInfo = new PropertyInfo()
                {
                    IsSystemProp = false,//不可编辑，继承自上一级构件
                    IsCanEdit = false,
                    ValueType = typeof(string),
                    LookUpInfo = new LookUpDefinition
                    {
                        AssemblyName = this.AssemblyName,
                        LookUpTypeName = typeof(YuZhiGuoLiangPmwzAdapter).FullName,
                    },
                };
                // Fills prop from the stock value stockValue; prop is returned as OnValueListChange leaves
                // it.
                OnValueListChange(stockValue, prop);
                return prop;
            }
        }
    }
}
