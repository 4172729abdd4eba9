/*
 * Reports the "PMXZ" property of YaDing components as a geometry shape built from the
 * ExtrudedShape of the inherited WallTopProfile result. If there is no profile, the method returns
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
    /// 压顶配模线
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.YaDing, "PMXZ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YaDingPmxzAdapter : QiTaCommonAdapter, IRevitPropertyAdapter
    {
        #region IRevitPropertyAdapter 成员

        /// <summary>
        /// 配模线
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public TranslateProperty GetComponentProp(IElement f)
        {
            // The same WallTopProfile lookup feeds the "DGD", "PGD" and "JMXZ" adapters, so all of
            // them share its null behaviour.
            var profile = WallTopProfile(f);

            if (profile != null)
            {
                var result = new TranslateProperty();

                result.Name = PropertyTranslateConst.LineEmbededComponentProp.PMXZ;

                // Only the extruded part is converted, unlike the "JMXZ" adapter, which converts
                // the whole profile.
                result.Value = profile.ExtrudedShape.ToGeometryShape();

                return result;
            }

            return null;
        }

        #endregion
    }
}
