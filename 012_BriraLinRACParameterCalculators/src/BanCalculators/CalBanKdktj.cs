/*
 * Computes a GetIntersectionVa value for every hole of the selected components and stores the list
 * as the KDKTJ table result. Holes are the solids of ThesolidList that do not also appear in
 * NotthesolidList. The CalInfo type index chooses the counterpart of each hole: either all holes
 * together, or the solid of the first selected model element.
 */
#region

using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core.DB;

#endregion

namespace BriraLin.RAC.ParameterCalculators.BanCalculators
{
    /// <summary>
    ///     砌体部件 孔口体积
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IParameterCalculator), ComponentType.BanPart, "KDKTJ")]
    public class CalBanKdktj : BaseBanParameterCalculator, IParameterCalculator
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
            // Writes the shared ts field; for indexes other than "0" or "1", ss stays a list of
            // nulls as long as the hole array.
            ts= i.CalInfo.SafeGet(_key.TypeSelIndex).ToString();
            switch (ts)
            {
                // 实心砖 
                case "0":
                    ss = ttsolids.Select(a =>
                    {
                        return GetIntersectionVa(a,
                            i.Component.SelectMany(b => b.Attr.SafeGet(_attr.ThesolidList))
                                .Except(i.Component.SelectMany(b => b.Attr.SafeGet(_attr.NotthesolidList))));
                    }).ToList();
                    break;
                // 填充砌体
                case "1":
                    // First() throws on an empty selection.
                    var filler = i.Rvtmodel.GetElement(i.Rvtmodel.SeletedElementIds.First()).GetAs<ISolid>();
                    ss = ttsolids.Select(a => { return GetIntersectionVa(filler, a); }).ToList();
                    break;
            }

            o.Result.SetTableResult(f, "KDKTJ", ss);
            // Always returns false once the result is set.
            return false;
        }
    }
}
