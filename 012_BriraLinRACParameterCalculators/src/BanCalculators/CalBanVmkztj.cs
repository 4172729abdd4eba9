/*
 * Sums, over all holes of the selected components, GetIntersectionVa of the hole times a factor
 * from GetMksModulus, and writes the total as a one-element SDKZTJ-style list under VMKZTJ. The
 * first component supplies the Mks side and the second supplies the TF modulus list.
 */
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
    ///     砌体部件 模块孔折算体积
    /// </summary>
    [ComponentExport(typeof(IParameterCalculator), ComponentType.BanPart, "VMKZTJ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class CalBanVmkztj : BaseBanParameterCalculator, IParameterCalculator
    {
        public bool Calculate(ProjectParameterRuleItem f, InterResult i, CalculatorOptions o)
        {
            // Document is set before the loop because GetMksModulus receives it on every call.
            Document = i.Rvtmodel;
            // 砌体类型所有的孔
            var ttsolids = i.Component.SelectMany(a => a.Attr.SafeGet(_attr.ThesolidList))
                .Select(a => a as ISolid)
                .Except(i.Component.SelectMany(a => a.Attr.SafeGet(_attr.NotthesolidList))
                    .Select(a => a as ISolid))
                .ToArray();

            // When there are no holes, the result is a single 0 rather than an empty list.
            if (ttsolids.Length == 0)
            {
                o.Result.SetTableResult(f, "VMKZTJ", new double?[] { 0 }.ToList());
                return false;
            }

            Component MksComponent = i.Component.ToList()[0];
            // This needs at least two components; with only one, indexing [1] throws.
            Component TFComponent = i.Component.ToList()[1];

            var filterList = GetTFComponentModulus(TFComponent);
            var ss = 0.0;
            foreach (var tts in ttsolids)
            {
                var kzl=GetMksModulus(Document, MksComponent, tts.Id, i.CalInfo.SafeGet(_key.BoolIsXstf), ttk, filterList);
                // For example, holes with values 2 and 3 and factors 0.5 and 1 give 2*0.5 + 3*1 =
                // 4.
                ss =ss+GetIntersectionVa(tts) * kzl;
            }
            o.Result.SetTableResult(f, "VMKZTJ", new double?[] { ss }.ToList());

            return false;
        }
    }
}
