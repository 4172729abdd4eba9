/*
 * Reports, for QiangDuan components keyed "DIBG", the FS value for "周长" times the ZFS "外面积"
 * reading less the section face area, under rule name "底板".
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.RevitPropertyAdapter.QiangAdapters
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.QiangDuan, "DIBG")]
    public class QiangDibgAdapter : QiangCommonAdapter, IRevitPropertyAdapter
    {
        #region Implementation of IRevitPropertyAdapter

        /// <summary>
        /// 转换构件属性
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // Unlike the DGD adapter there is no constant factor and no clamp. A section area
            // above the ZFS area therefore yields a negative Result, e.g. FS 3 × (2 − 2.5) = −1.5.
            var ret = FS(f, "周长") * (ZFS(f, "周长范围", "外面积") - GetSectionFaceArea(f));
            TranslateProperty tp = new TranslateProperty();
            tp.Result = ret;
            tp.RuleName = "底板";
            return tp;
        }

        #endregion

    }
}
