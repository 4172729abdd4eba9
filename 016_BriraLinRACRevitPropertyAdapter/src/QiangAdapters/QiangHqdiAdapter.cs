/*
 * For QiangDuan components keyed "HQDI", multiplies the FS value for "周长" by the ZFS "内面积" reading
 * less the section face area and labels the result "挂墙内侧".
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.RevitPropertyAdapter.QiangAdapters
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.QiangDuan, "HQDI")]
    public class QiangHqdiAdapter : QiangCommonAdapter, IRevitPropertyAdapter
    {
        #region Implementation of IRevitPropertyAdapter

        /// <summary>
        /// 转换构件属性
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // This is the only Qiang adapter here that asks ZFS for "内面积" rather than "外面积".
            // Otherwise it matches DIBG, e.g. 2 × (3.5 − 0.5) = 6, and a negative gap passes
            // through unclamped.
            var ret = FS(f, "周长") * (ZFS(f, "周长范围", "内面积") - GetSectionFaceArea(f));
            TranslateProperty tp = new TranslateProperty();
            tp.Result = ret;
            tp.RuleName = "挂墙内侧";
            return tp;
        }

        #endregion

    }
}
