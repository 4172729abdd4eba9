/*
 * For QiangDuan components keyed "G", returns the ZFS "外面积" reading minus the section face area as
 * rule "墙体扣除孔洞断桥", with no "周长" factor.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.RevitPropertyAdapter.QiangAdapters
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.QiangDuan, "G")]
    public class QiangGAdapter : QiangCommonAdapter, IRevitPropertyAdapter
    {
        #region Implementation of IRevitPropertyAdapter

        /// <summary>
        /// 转换构件属性
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // This is the same difference that the DGD and DIBG adapters multiply, taken on its
            // own, e.g. 5.2 − 1.2 = 4. It is not clamped, so it can be negative.
            var ret = (ZFS(f, "周长范围", "外面积") - GetSectionFaceArea(f));
            TranslateProperty tp = new TranslateProperty();
            tp.Result = ret;
            tp.RuleName = "墙体扣除孔洞断桥";
            return tp;
        }

        #endregion

    }
}
