/*
 * Computes the rule value for a QiangDuan component exported under key "DGD". The value is a
 * squared constant times the FS value for "周长" times the gap between ZFS's "外面积" reading and the
 * section face area, clamped at zero and labelled "挂钩断桥".
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.RevitPropertyAdapter.QiangAdapters
{
    /// <summary>
    /// NonShared makes MEF create a fresh adapter for each import instead of reusing one instance.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.QiangDuan, "DGD")]
    public class QiangDgdAdapter : QiangCommonAdapter, IRevitPropertyAdapter
    {
        #region Implementation of IRevitPropertyAdapter

        /// <summary>
        /// 转换构件属性
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // 2.229 squared is 4.968441, so with FS giving 4 and a gap of 1.5 the result is
            // 4.968441 × 4 × 1.5 ≈ 29.81.
            var ret = 2.229 * 2.229 * FS(f, "周长") * (ZFS(f, "周长范围", "外面积") - GetSectionFaceArea(f));
			// A section area larger than the ZFS area, or a negative FS value, makes the product
			// negative, and it is reported as zero instead.
			if (ret < 0) ret = 0;
            TranslateProperty tp = new TranslateProperty();
            tp.Result = ret;
            tp.RuleName = "挂钩断桥";
            return tp;
        }

        #endregion
    }
}
