/*
 * For QiangDuan components keyed "PBG", returns the ZFS "外面积" reading less the section face area
 * under rule name "墙体扣除孔洞".
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.RevitPropertyAdapter.QiangAdapters
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.QiangDuan, "PBG")]
    public class QiangPbgAdapter : QiangCommonAdapter, IRevitPropertyAdapter
    {
        #region Implementation of IRevitPropertyAdapter

        /// <summary>
        /// 转换构件属性
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // The formula is identical to the G adapter's, and only the key and rule name differ,
            // so a change meant for both must be made in each. For example, 6 − 2.5 = 3.5, and
            // negatives are not clamped.
            var ret = (ZFS(f, "周长范围", "外面积") - GetSectionFaceArea(f));
            TranslateProperty tp = new TranslateProperty();
            tp.Result = ret;
            tp.RuleName = "墙体扣除孔洞";
            return tp;
        }

        #endregion

    }
}
