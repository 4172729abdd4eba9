/*
 * For ZhuMao components keyed "DGD", computes the same clamped product as the QiangDuan DGD
 * adapter, labelled "断桥".
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.RevitPropertyAdapter.ZhuAdapters
{
    /// <summary>
    /// It extends BasePropAdapter directly, so helpers added by the Qiang or Zhu base classes are
    /// not available here.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.ZhuMao, "DGD")]
    public class ZhuMaoDgdAdapter : BasePropAdapter, IRevitPropertyAdapter
    {
        #region Implementation of IRevitPropertyAdapter

        /// <summary>
        /// 转换构件属性
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // The value is 4.968441 (2.229 squared) × FS "周长" × (ZFS "外面积" − section area). For
            // example, 2 × (3 − 1) gives about 19.87.
            var result = 2.229 * 2.229 * FS(f, "周长") * (ZFS(f, "周长范围", "外面积") - GetSectionFaceArea(f));
			// A negative product is floored to zero, so Result is never below zero.
			if (result < 0) result = 0;
            TranslateProperty prop = new TranslateProperty();
            prop.Result = result;
            prop.RuleName = "断桥";
            return prop;
        }

        #endregion
    }
}
