/*
 * Reports the "PGD" property of YaDing components as the TopHeight of the profile from the
 * inherited WallTopProfile helper. The method returns null when that helper finds no profile.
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
    /// 压顶顶高度
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.YaDing, "PGD")]
    public class YaDingPgdAdapter : QiTaCommonAdapter, IRevitPropertyAdapter
    {
        #region IRevitPropertyAdapter 成员

        /// <summary>
        /// 点高度
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // f goes to the helper without a null check here.
            var roundPrimitiveProfile = WallTopProfile(f);

            if (roundPrimitiveProfile != null)
            {
                var result = new TranslateProperty();

                result.Name = PropertyTranslateConst.LineEmbededComponentProp.PGD;

                // This pairs with the "DGD" adapter: a profile with BottomHeight 2.9 and TopHeight
                // 3.0 yields 3.0 here and 2.9 there.
                result.Value = roundPrimitiveProfile.TopHeight;

                return result;
            }

            return null;
        }

        #endregion
    }
}
