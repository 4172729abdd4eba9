/*
 * Reports the "JMXZ" property of YaDing components as a geometry shape converted from the profile
 * that the inherited WallTopProfile helper returns. When no profile is found, the method returns
 * null.
 */
using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;

namespace BriraLin.RAC.RevitPropertyAdapter.QiTaAdapters
{
    /// <summary>
    /// 压顶建模轮廓适配器
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.YaDing, "JMXZ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YaDingJmxzAdapter : QiTaCommonAdapter, IRevitPropertyAdapter
    {
        #region IRevitPropertyAdapter 成员

        /// <summary>
        /// 建模轮廓
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // This is the same profile lookup the other YaDing adapters use, and f is not checked
            // for null before it.
            var roundPrimitiveProfile = WallTopProfile(f);

            if (roundPrimitiveProfile != null)
            {
                var result = new TranslateProperty();

                result.Name = PropertyTranslateConst.LineEmbededComponentProp.JMXZ;

                // The whole profile is converted here, whereas the "PMXZ" adapter converts only
                // its ExtrudedShape.
                result.Value = roundPrimitiveProfile.ToGeometryShape();

                return result;
            }

            return null;
        }

        #endregion
    }
}
