/*
 * Supplies the profession property for a BanJLQuLuan component under the "LCWZ" key, as a
 * non-shared MEF export. GetComponentProp looks up LouChengBanWuDingBan in control's
 * _typePropDictionary and, if that lookup throws, copies the BanLouChengWuDing entry into that
 * slot after emptying the dictionary.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.ProfessionPropertyAdapter.BanAdapters
{
    /// <summary>
    /// 板的属性适配器
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.BanJLQuLuan, "LCWZ")]
    public class BanLcwzAdaptor : BasePropAdapter, IProfessionPropertyAdapter
    {
        public override ProfessionProperty GetComponentProp(ComponentDefine i)
        {

            object prop;
            try
            {
                prop = control._typePropDictionary[(long)GGType.LouChengBanWuDingBan];
            }
            catch
            {
                prop = control._typePropDictionary[(long)GGType.BanLouChengWuDing];
                // Every existing entry is removed before the copy, leaving LouChengBanWuDingBan as
                // the only key, which a repeat call then reads directly.
                control._typePropDictionary.Clear();
                control._typePropDictionary[(long)GGType.LouChengBanWuDingBan] = prop;
            }
            // The null check runs before the cast, so a stored value of another type still yields
            // null from the final line.
            if (prop == null)
            {
                throw new Exception(ComponentType.BanJLQuLuan.ToString() + ": " + GGType.BanLouChengWuDing.ToString() + "+" + GGType.LouChengBanWuDingBan.ToString() + "属性定义为空");
            }
            return prop as ProfessionProperty;
        }
    }
}
