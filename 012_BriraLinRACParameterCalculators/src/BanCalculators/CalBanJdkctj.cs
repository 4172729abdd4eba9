/*
 * Gathers the hole solids of the selected components, turns each into one value through
 * GetIntersectionAr, and stores the values as a table result under JDKCTJ. The holes are every
 * solid in ThesolidList minus those in NotthesolidList. The type index in CalInfo decides what
 * each hole is paired with: either the whole hole set or the solid of the first element selected
 * in the model.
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
    ///     砌体部件 减孔侧面积
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IParameterCalculator), ComponentType.BanPart, "JDKCTJ")]
    public class CalBanJdkctj : BaseBanParameterCalculator, IParameterCalculator
    {
        public bool Calculate(ProjectParameterRuleItem f, InterResult i, CalculatorOptions o)
        {
            // 砌体类型所有的孔
            var ttsolids = i.Component.SelectMany(a => a.Attr.SafeGet(_attr.ThesolidList))
                .Select(a => a as ISolid)
                .Except(i.Component.SelectMany(a => a.Attr.SafeGet(_attr.NotthesolidList))
                    .Select(a => a as ISolid))
                .ToArray();

            //依据砌体类型计算被套洞后的的值
            var ss = new double?[ttsolids.Length].ToList();
            // The shared ts field is overwritten on each call; any index other than "0" or "1"
            // leaves ss as one null per hole.
            ts = i.CalInfo.SafeGet(_key.TypeSelIndex).ToString();
            switch (ts)
            {
                // 实心砖
                case "0":
                    ss = ttsolids.Select(a =>
                    {
                        // Each hole is paired with the full filtered hole set, itself included.
                        return GetIntersectionAr(a,
                            i.Component.SelectMany(b => b.Attr.SafeGet(_attr.ThesolidList))
                                .Except(i.Component.SelectMany(b => b.Attr.SafeGet(_attr.NotthesolidList))));
                    }).ToList();
                    break;
                // 填充砌体
                case "1":
                    // First() throws when no element is selected.
                    var filler = i.Rvtmodel.GetElement(i.Rvtmodel.SeletedElementIds.First()).GetAs<ISolid>();
                    ss = ttsolids.Select(a => { return GetIntersectionAr(filler, a); }).ToList();
                    break;
            }

            o.Result.SetTableResult(f, "JDKCTJ", ss);

            // Returns false on every path, after the result has been written.
            return false;
        }
    }
}
