/*
 * For QiangDuan components keyed "T", multiplies the FS value for "周长" by the ZFS "外面积" reading
 * less the section face area, giving rule "墙体内饰面积".
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.RevitPropertyAdapter.QiangAdapters
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.QiangDuan, "T")]
    public class QiangTAdapter : QiangCommonAdapter, IRevitPropertyAdapter
    {
        #region Implementation of IRevitPropertyAdapter

        /// <summary>
        /// 转换构件属性
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // This is the DIBG expression without DGD's squared constant or zero floor. FS 2.5 and
            // a gap of 4 give 10, while a gap of −1 gives −2.5.
            var ret = FS(f, "周长") * (ZFS(f, "周长范围", "外面积") - GetSectionFaceArea(f));
            TranslateProperty tp = new TranslateProperty();
            tp.Result = ret;
            tp.RuleName = "墙体内饰面积";
            return tp;
        }

        #endregion

    }
}
