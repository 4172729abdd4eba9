/*
 * Supplies the PiaoChuang ShuXing property, registered under the key SXLX. It does not consult
 * GetFromPre or any stock value. GetComponentProp returns the value stored on the component after
 * passing it to SetDefValue. When no value is stored, it returns a new editable system property
 * with a fixed lookup default.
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
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.PiaoChuang, "SXLX")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class PiaoChuangSXLXAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
        /// <summary>
        /// The static constructor is empty and registers nothing.
        /// </summary>
        static PiaoChuangSXLXAdapter()
        {
            
        }

        public override ProfessionProperty GetComponentProp(ComponentDefine i)
        {
            var val = GetCompPropValue(i, Category.PurchaseSpec.ShuXingName);
            // With no inheritance check, the result is always either the stored value or an
            // editable default.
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
                // This default matches the one the GuoLiang SXLX adapter uses.
                prop.Value = new LookUpValue("钢", "HJ1");

                // The lookup names GuoLiangVzAdapter together with this adapter's assembly name.
                prop.PropertyInfo.LookUpInfo = new LookUpDefinition
                {
                    AssemblyName = this.AssemblyName,
                    LookUpTypeName = typeof(GuoLiangVzAdapter).FullName
                };
                return prop;
            }
        }
    }
}
