/*
 * Computes one GetUpperValue result per selected component and writes the list as the SDKZTJ table
 * result. The inputs for each component are its upper hole from GetUpper, the modulus of its
 * embedded TF component, two CalInfo settings, and the hole set of all components.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.ParameterCalculators.BanCalculators
{
    /// <summary>
    ///     砌体部件 上方孔折算体积
    /// </summary>
    [ComponentExport(typeof(IParameterCalculator), ComponentType.BanPart, "SDKZTJ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CalBanSdkztj : BaseBanParameterCalculator, IParameterCalculator
    {
        /// <summary>
        /// Returns false in both outcomes, after a result has been written.
        /// </summary>
        public bool Calculate(ProjectParameterRuleItem f, InterResult i, CalculatorOptions o)
        {
            var result = new List<double?>();

            foreach (var comp in i.Component)
            {
                // 上孔洞
                var upper = GetUpper(comp);

                // A single component without an upper hole sets the whole result to null and
                // returns at once, and any values gathered for earlier components are dropped.
                if (upper == null)
                {
                    o.Result.SetTableResult(f, "SDKZTJ", null);
                    return false;
                }

                var cals = i.CalInfo;

                result.Add(GetUpperValue(
                    upper, GetTFComponentModulus(GetEmbedTf(comp)),
                    cals.SafeGet(_key.BoolIsXstf).SafeToBool(),
                    cals.SafeGet(_key.SubOrthogon).SafeToInt(),
                    i.Component.SelectMany(a => a.Attr.SafeGet(_attr.ThesolidList)).Select(a => a as ISolid)
                        .Except(i.Component.SelectMany(a => a.Attr.SafeGet(_attr.NotthesolidList))
                            .Select(a => a as ISolid))
                        .ToList()));
            }

            o.Result.SetTableResult(f, "SDKZTJ", result);
            return false;
        }
    }
}
