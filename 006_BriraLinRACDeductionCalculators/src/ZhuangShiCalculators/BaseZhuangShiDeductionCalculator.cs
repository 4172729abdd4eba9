/*
 * Deducts from a finish layer the area that meeting openings take on it; floors and ceilings also
 * lose the columns that meet them. A call with no DeductComponent gathers these components and
 * re-enters itself once per component. The inner call builds a record with the finish's export
 * code and name, the component as target and the finish as deducted component. ExecuteDeduction
 * then measures the overlap, lowers the result, adds to the total kept under the code and appends
 * the record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 装饰（墙面、墙裙、踢脚、天棚、地面、其他面）扣减的基类：装饰层的面积减去其中的门窗洞口
    /// （地面、天棚还减去穿过的柱）在装饰面上的面积。每一对（装饰，洞口）调用一次
    /// DedcutCompoent：BaseComponent 是装饰，DeductComponent 是洞口；扣减量记在以本计算器编码
    /// 命名的结果项中，扣减的来龙去脉记为 DeductionInfo。
    /// </summary>
    public partial class BaseZhuangShiDeductionCalculator : BaseDeductionCalculator
    {
        /// <summary>
        /// 装饰中要扣除的构件类型：门窗、洞口。
        /// </summary>
        private static readonly ComponentType[] OpeningTypes =
        {
            ComponentType.Men, ComponentType.Chuang, ComponentType.MenLianChuang, ComponentType.DaiXingChuang,
            ComponentType.DaiXingDong, ComponentType.PiaoChuang, ComponentType.LaoHuChuang, ComponentType.QiangDong,
            ComponentType.BanDong
        };

        /// <summary>
        /// 地面、天棚中还要扣除的穿过它的柱。
        /// </summary>
        private static readonly ComponentType[] ColumnTypes =
        {
            ComponentType.Zhu, ComponentType.GouZaoZhu
        };

        public BaseZhuangShiDeductionCalculator()
        {
            // A ratio of 1.0 deducts the whole measured overlap; with a ratio of 0.5, an overlap
            // of 3.0 would lower the result by 1.5.
            SecondMaterialRatio = 1.0;
            SecondParaType = DeductionParaType.Area;
        }

        /// <summary>
        /// 装饰层的编号：本计算器的装饰编码（导出的编码）。
        /// </summary>
        protected string ZhuangShiNum
        {
            get { return ExportCode; }
        }

        /// <summary>
        /// 装饰层的名称：被扣减的装饰构件的名称。
        /// </summary>
        protected string ZhuangShiName
        {
            get
            {
                var component = Option == null ? null : Option.BaseComponent;
                return component == null ? null : component.Name;
            }
        }

        /// <summary>
        /// 第二材料（装饰层的材料）占扣减量的比例，默认全部。
        /// </summary>
        protected double SecondMaterialRatio { get; set; }

        /// <summary>
        /// 第二材料的量的类别，默认面积。
        /// </summary>
        protected DeductionParaType SecondParaType { get; set; }

        /// <summary>
        /// 本计算器导出的装饰编码（ComponentExport 的 Code）。
        /// </summary>
        protected string ExportCode
        {
            get
            {
                // The attribute is read from the runtime type on every access with inherit set to
                // false, so a subclass without its own attribute gets null even if a base class
                // carries one.
                var export = GetType().GetCustomAttributes(typeof(ComponentExportAttribute), false)
                    .OfType<ComponentExportAttribute>().FirstOrDefault();
                return export == null ? null : export.Code;
            }
        }

        /// <summary>
        /// 与装饰相交的门窗洞口（地面、天棚还有柱）。
        /// </summary>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            Option = i;
            var host = i == null ? null : i.BaseComponent;
            // Floors (DiMian) and ceilings (TianPeng) also take out columns; any other host, or no
            // host, looks for openings only.
            var types = host != null && (host.ComponentType == ComponentType.DiMian || host.ComponentType == ComponentType.TianPeng)
                ? OpeningTypes.Concat(ColumnTypes).ToArray()
                : OpeningTypes;
            return GetIntersectComponents(i, types).Where(IsDeductComponent).ToList();
        }

        /// <summary>
        /// 装饰减去洞口在装饰面上的面积，按本计算器的编码记下。
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            Option = i;
            if (i.DeductComponent == null)
            {
                // A null list from GetDeductComponents becomes an empty one, so no deduction is
                // made, and Components is left holding the gathered list.
                Components = GetDeductComponents(i) ?? new List<ModelInstance>();
                foreach (var component in Components.ToList())
                {
                    i.DeductComponent = component;
                    try
                    {
                        DedcutCompoent(i, o);
                    }
                    finally
                    {
                        // DeductComponent is reset even when the inner call throws, so the shared
                        // options never stay pinned to one component and a later call gathers the
                        // components again.
                        i.DeductComponent = null;
                    }
                }
                return;
            }

            if (CanDeduct(i, o))
            {
                var info = CreateDeductionInfo(ZhuangShiNum, ZhuangShiName);
                info.SetCalTarget(i.DeductComponent);
                info.AddDeductedComponent(i.BaseComponent);
                ExecuteDeduction(i, o, info, SecondMaterialRatio, SecondParaType, SecondParaType, new List<string> { ZhuangShiNum });
            }
        }

        /// <summary>
        /// 这一对装饰与洞口可否扣减。
        /// </summary>
        protected bool CanDeduct(CalculatorOptions i, InterResult o)
        {
            Option = i;
            // Null options or a null result stop the pair before the base class's ShouldDedcuct
            // check is asked.
            return i != null && o != null && ShouldDedcuct(i);
        }

        /// <summary>
        /// 以装饰层的编号与名称开始一条扣减记录。
        /// </summary>
        protected DeductionInfo CreateDeductionInfo(string zhuangShiNum, string zhuangShiName)
        {
            return new DeductionInfo(zhuangShiNum, zhuangShiName);
        }

        /// <summary>
        /// 执行扣减：记录的计算对象（洞口）从被扣构件（装饰）中扣去的量按 firstParaType 量取，乘以
        /// 材料比例，从结果中减去，按每个编码记下，记录也存入结果（以记录的编号为名）。
        /// secondParaType 是结果的量的类别，记在记录中。
        /// </summary>
        protected void ExecuteDeduction(CalculatorOptions i, InterResult o, DeductionInfo info, double materialRatio,
            DeductionParaType firstParaType, DeductionParaType secondParaType, IList<string> codes)
        {
            var target = info.CalTarget;
            var value = 0.0;
            foreach (var deducted in info.DeductedComponents)
            {
                // Each deducted component is measured against the target. DedcutCompoent adds the
                // finish as the deducted component, so there the value is the opening's area on
                // the finish.
                value += firstParaType == DeductionParaType.Volume
                    ? GetDeductVolume(deducted, target)
                    : GetDeductArea(deducted, target);
            }
            value *= materialRatio;
            info.ParaType = secondParaType;
            info.Value += value;

            // With no codes the list holds only null, which the filter below skips, so no per-code
            // total is written.
            var keys = codes == null || codes.Count == 0 ? new List<string> { null } : codes;
            // Example: an overlap of 2.0 with a ratio of 1.0 lowers o.Value by 2.0 and raises the
            // total under the code from, say, 5.0 to 7.0. A missing entry, or one that is not a
            // double, counts as 0.
            o.Value -= value;
            o.DeductMode = Core.DB.Enum.DeductMode.Deduction;
            foreach (var key in keys.Where(k => !string.IsNullOrEmpty(k)))
            {
                var before = o[key] as double?;
                o[key] = (before ?? 0.0) + value;
            }
            if (!string.IsNullOrEmpty(info.Num))
            {
                // The record list is made on first use and kept in the result, so records from
                // every pair collect in one list.
                var infos = o[DeductionInfo.ResultName] as IList<DeductionInfo>;
                if (infos == null)
                {
                    infos = new List<DeductionInfo>();
                    o[DeductionInfo.ResultName] = infos;
                }
                infos.Add(info);
            }
        }

        /// <summary>
        /// 块料面积：装饰减去各构件在装饰面上的面积，按本计算器的编码记下。
        /// </summary>
        protected void WriteKVMianji(IEnumerable<ModelInstance> components, InterResult o)
        {
            var host = Option == null ? null : Option.BaseComponent;
            foreach (var component in (components ?? Enumerable.Empty<ModelInstance>()).ToList())
            {
                // Skips a missing host or component, the host itself (same Id), and any component
                // that IsDeductComponent rejects.
                if (host == null || component == null || component.Id == host.Id || !IsDeductComponent(component))
                {
                    continue;
                }
                DeductionDicVal(ZhuangShiNum, GetDeductArea(host, component), o);
            }
        }

        /// <summary>
        /// 明外墙面积的扣减规则：外墙面减去其中洞口在墙面上的面积。
        /// </summary>
        protected void DeductMingWaiQiangMianJiLaw(CalculatorOptions i, InterResult o)
        {
            // Uses the BaseDeductionCalculator four-argument form, with no code and the last flag
            // set, instead of this class's per-pair loop.
            base.DedcutCompoent(i, o, null, true);
        }

        /// <summary>
        /// 这类装饰不做扣减：抛出异常，由计算引擎记为计算失败。
        /// </summary>
        protected void ThrowException()
        {
            // The message carries the runtime class name and its export code, which appears empty
            // when the class has none.
            throw new NotSupportedException(GetType().Name + ": " + ZhuangShiNum);
        }
    }
}
