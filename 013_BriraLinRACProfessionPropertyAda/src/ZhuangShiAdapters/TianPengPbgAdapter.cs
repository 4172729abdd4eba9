/*
 * Handles the PBG code for TianPengNormal components. It lets BasePropAdapter build the property
 * set, then copies girth into peitiLun and joint_type into sburuCzyy on that same object, and
 * returns it.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.ProfessionPropertyAdapter.ZhuangShiAdapters
{
    /// <summary>
    /// 顶棚属性-喷变价处理
    /// 
    /// 当有变价值时，添加后台标识信息一同存储。
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IProfessionPropertyAdapter), ComponentType.TianPengNormal, "PBG")]
    public class TianPengPbgAdapter : BasePropAdapter, IProfessionPropertyAdapter
    {
        #region 获取构件属性

        /// <summary>
        /// 获取构件属性
        /// </summary>
        /// <param name="i">构件</param>
        /// <returns></returns>
        public override ProfessionProperty GetComponentProp(ComponentDefine i)
        {
            #region 获取存储的信息

            // The base call has to run before the two copies below, since it is what supplies the
            // girth and joint_type values they read.
            ProfessionProperty professionProperty = base.GetComponentProp(i);
            professionProperty.SetValue("peitiLun", professionProperty["girth"]);               // 配套轮廓
            professionProperty.SetValue("sburuCzyy", professionProperty["joint_type"]);         // 四周入槽与否
            #endregion

            // The returned object is the one the base built, with the two added keys. The code
            // does not remove girth or joint_type.
            return professionProperty;
        }

        #endregion
    }
}
