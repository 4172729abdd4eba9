/*
 * Reports the "DGD" property of YaDing components as the BottomHeight of the profile returned by
 * the inherited WallTopProfile helper. When that helper gives null, this method returns null too.
 */
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.RevitPropertyAdapter.QiTaAdapters
{
    /// <summary>
    /// 压顶底高度
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.YaDing, "DGD")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YaDingDgdAdapter : QiTaCommonAdapter, IRevitPropertyAdapter
    {
        #region IRevitPropertyAdapter 成员

        /// <summary>
        /// 点高度
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // The element is passed on without a local null check, so handling of null input rests
            // with WallTopProfile.
            var roundPrimitiveProfile = WallTopProfile(f);

            if (roundPrimitiveProfile != null)
            {
                var result = new TranslateProperty();

                result.Name = PropertyTranslateConst.LineEmbededComponentProp.DGD;

                // Only the bottom height is copied here; the profile's top height feeds the
                // separate "PGD" adapter.
                result.Value = roundPrimitiveProfile.BottomHeight;

                return result;
            }

            return null;
        }

        #endregion
    }
}
