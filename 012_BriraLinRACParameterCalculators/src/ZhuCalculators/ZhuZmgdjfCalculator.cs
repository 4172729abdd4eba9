/*
 * Computes a parameter value for a model instance by multiplying its "ZMGDJ" property from group
 * "公共" by a factor built from its bounding-box Y and Z extents, then writes it into both the rule
 * and the result. Calculate picks the instance, GetZmgdj reads the property and then the box, and
 * a null at any step makes Calculate return false.
 */
namespace BriraLin.RAC.ParameterCalculators.ZhuCalculators
{
    using System;
    using System.ComponentModel.Composition;
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB.Component.Instances;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Core.DB.Extend;
    using BriraLin.RAC.Core.DB.ProjectDataEntity;
    using BriraLin.RAC.Core.DB.Property;
    using BriraLin.RAC.Geometry.Core.ZhuGeometries;

    [ComponentExport(typeof(IParameterCalculator), Core.DB.Component.Types.ComponentType.ZhuCalculator, "ZMGDJF")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ZhuZmgdjfCalculator : BaseParameterCalculator, IParameterCalculator
    {
        /// <summary>
        /// The rule's value (and the result's) is the column's facade painting measure (GetZmgdj);
        /// false, with both left as they are, when the column has no "ZMGDJ" value or no box.
        /// </summary>
        public bool Calculate(ProjectParameterRuleItem rule, InterResult result, CalculatorOptions options)
        {
            // An instance supplied through options wins; rule.Component is used only when options
            // or its ModelInstance is null.
            var instance = options != null && options.ModelInstance != null ? options.ModelInstance : rule.Component;
            var value = instance == null ? null : GetZmgdj(instance);
            if (value == null)
            {
                return false;
            }
            rule.RuleParaValue = value.Value;
            result.Value = value.Value;
            return true;
        }

        static Double? GetZmgdj(ModelInstance mi)
        {
            var value = GetFacadePaintingCost(mi);
            if (value != null)
            {
                // The property is checked before the box, so a missing property returns null
                // without touching the geometry.
                if (mi.GeoInfo.BBIsNullOrEmpty())
                {
                    return null;
                }
                else
                {
                    var v = mi.GeoInfo.BBVectorDelta;
                    // Equals 3 × (Y + Z) × value; for Y = 0.4, Z = 0.6 and value = 10 this gives
                    // (0.3 + 0.2) × 6 × 10 = 30.
                    return (v.Z / 2 + v.Y / 2) * 3 * 2 * value;
                }
            }
            else
            {
                return null;
            }
        }
        static double? GetFacadePaintingCost(ModelInstance mi)
        {
            return mi.GetPropertyValue<double?>("ZMGDJ", "公共");
        }
        #region 按照默认造价逻辑计算造价
        static Double? GetFacadePaintingCost(IZhuGeometry geometry)
        {
            if (geometry.BBIsNullOrEmpty())
            {
                return null;
            }
            else
            {
                var v = geometry.BBVectorDelta();
                // Same box formula as GetZmgdj, with a fixed rate standing where the "ZMGDJ"
                // property value would be.
                return (v.Z / 2 + v.Y / 2) * 3 * 2 * 0.002345;
            }
        }
        #endregion

    }
}
