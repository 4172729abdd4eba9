/*
 * Supplies the YuZhiGuoLiang LaCongWeiZhi property, registered under the key LCWZ. Unlike the
 * GuoLiang adapter for the same key, it never checks GetFromPre. A stored component value is
 * passed to SetDefValue and returned. Otherwise a new editable system property is built with a
 * fixed lookup default that points at this type.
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
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.YuZhiGuoLiang, "LCWZ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YuZhiGuoLiangLcwzAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {

        /// <summary>
        /// The static constructor is empty and adds no handler.
        /// </summary>
        static YuZhiGuoLiangLcwzAdapter()
        {
            
        }

        public override ProfessionProperty GetComponentProp(ComponentDefine i)
        {
            var val = GetCompPropValue(i, Category.PurchaseSpec.LaCongWeiZhiName);
            // The stored value always wins here, because no inherited value is ever looked up.
            if (val != null)
            {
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
                // This is the same default pair the GuoLiang LCWZ adapter uses.
                prop.Value = new LookUpValue("木工板衣柜立面", "MXGP");

                // The lookup definition names this adapter's own type and assembly.
                prop.PropertyInfo.LookUpInfo = new LookUpDefinition
                {
                    AssemblyName = this.AssemblyName,
                    LookUpTypeName = typeof(YuZhiGuoLiangLcwzAdapter).FullName
                };
                return prop;
            }
        }
    }
}
