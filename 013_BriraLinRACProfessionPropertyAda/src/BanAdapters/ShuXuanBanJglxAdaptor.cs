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
    [PartCreationPolicy(CreationPolicy.NonShared), ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.ShuXuanBan, "JGLX")]
    public class ShuXuanBanJglxAdaptor : BasePropAdapter, IProfessionPropertyAdapter
    {
        /// <summary>
        /// Supplies the profession property for a ShuXuanBan component under the "JGLX" key, as a
        /// non-shared MEF export. GetComponentProp reads JianLiQiang from control's
        /// _typePropDictionary; when that read throws, it reads BanJianLiQiang instead and stores
        /// that value as the sole JianLiQiang entry.
        /// </summary>
        public override ProfessionProperty GetComponentProp(ComponentDefine i)
        {

            object prop;
            // A throwing indexer, not a null result, sends control into the catch branch.
            try
            {
                prop = control._typePropDictionary[(long)GGType.JianLiQiang];
            }
            catch
            {
                prop = control._typePropDictionary[(long)GGType.BanJianLiQiang];
                control._typePropDictionary.Clear();
                control._typePropDictionary[(long)GGType.JianLiQiang] = prop;
            }
            // A null stored under either key ends here with an exception naming both keys.
            if (prop == null)
            {
                throw new Exception(ComponentType.ShuXuanBan.ToString() + ": " + GGType.BanJianLiQiang.ToString() + "+" + GGType.JianLiQiang.ToString() + "属性定义为空");
            }
            return prop as ProfessionProperty;
        }
    }
}
