/*
 * Supplies the profession property for a ShuXuanBan component under the "SXLX" key, as a
 * non-shared MEF export. GetComponentProp prefers the ShuangXiang entry in control's
 * _typePropDictionary and, if reading it throws, promotes the DanXiang entry to that key.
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
    [PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.ShuXuanBan, "SXLX")]
    public class ShuXuanBanSxlxAdaptor : BasePropAdapter, IProfessionPropertyAdapter
    {
        public override ProfessionProperty GetComponentProp(ComponentDefine i)
        {

            object prop;
            try
            {
                prop = control._typePropDictionary[(long)GGType.ShuangXiang];
            }
            catch
            {
                prop = control._typePropDictionary[(long)GGType.DanXiang];
                // Clearing discards all other keys, so the next call finds ShuangXiang on the try
                // path.
                control._typePropDictionary.Clear();
                control._typePropDictionary[(long)GGType.ShuangXiang] = prop;
            }
            if (prop == null)
            {
                throw new Exception(ComponentType.ShuXuanBan.ToString() + ": " + GGType.DanXiang.ToString() + "+" + GGType.ShuangXiang.ToString() + "属性定义为空");
            }
            // A non-null value that is not a ProfessionProperty passes the check above and comes
            // back as null.
            return prop as ProfessionProperty;
        }
    }
}
