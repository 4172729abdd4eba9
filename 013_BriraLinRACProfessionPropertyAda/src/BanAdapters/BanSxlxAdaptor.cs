/*
 * Supplies the profession property for a BanJLQuLuan component under the "SXLX" key, as a
 * non-shared MEF export. GetComponentProp takes the ShuangXiang entry of control's
 * _typePropDictionary, substituting the DanXiang entry when the ShuangXiang read throws.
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
    [PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.BanJLQuLuan, "SXLX")]
    public class BanSxlxAdaptor : BasePropAdapter, IProfessionPropertyAdapter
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
                // A throw from this read is not caught here and propagates to the caller.
                prop = control._typePropDictionary[(long)GGType.DanXiang];
                // The whole dictionary is emptied, so after this branch it contains only the
                // ShuangXiang key pointing at the DanXiang value.
                control._typePropDictionary.Clear();
                control._typePropDictionary[(long)GGType.ShuangXiang] = prop;
            }
            if (prop == null)
            {
                throw new Exception(ComponentType.BanJLQuLuan.ToString() + ": " + GGType.DanXiang.ToString() + "+" + GGType.ShuangXiang.ToString() + "属性定义为空");
            }
            return prop as ProfessionProperty;
        }
    }
}
