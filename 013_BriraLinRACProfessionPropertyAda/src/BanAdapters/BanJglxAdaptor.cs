/*
 * Supplies the profession property for a BanJLQuLuan component under the "JGLX" key, exported
 * through MEF with a fresh instance per import. GetComponentProp reads the Qiangance entry of
 * control's _typePropDictionary, falling back to the JianLiQiang entry when that read throws.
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
    [PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.BanJLQuLuan, "JGLX")]
    public class BanJglxAdaptor : BasePropAdapter, IProfessionPropertyAdapter
    {
        public override ProfessionProperty GetComponentProp(ComponentDefine i)
        {
            object prop;
            // The fallback is chosen only when the indexer throws, not when it returns null.
            try
            {
                prop = control._typePropDictionary[(long)GGType.Qiangance];
            }
            catch
            {
                // If this second read also throws, the exception leaves the catch and reaches the
                // caller.
                prop = control._typePropDictionary[(long)GGType.JianLiQiang];
                // Clearing drops every other entry, so the dictionary then holds just the
                // Qiangance key.
                control._typePropDictionary.Clear();
                control._typePropDictionary[(long)GGType.Qiangance] = prop;
            }
            if (prop == null)
            {
                throw new Exception(ComponentType.BanJLQuLuan.ToString() + ": " + GGType.JianLiQiang.ToString() + "+" + GGType.Qiangance.ToString() + "属性定义为空");
            }
            return prop as ProfessionProperty;
        }
    }
}
