/*
 * Takes from a wall the door and window openings, columns and beams set in it, either by volume or
 * by face area. Each entry point first stores the options in Option. It then picks its components:
 * the one named in DeductComponent when set, else those of the listed types that meet the wall.
 * DeductEach passes the components to the base deduction one at a time by putting each in
 * DeductComponent, then puts the caller's value back.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// <summary>
    /// 墙扣减的基类：墙的量减去墙中的门窗洞口（洞口自身的实体）和嵌在墙中的柱、梁（与墙实体的交）。
    /// </summary>
    public partial class BaseQiangCalculator : BaseDeductionCalculator
    {
        /// <summary>
        /// 墙上的门窗洞口。
        /// </summary>
        protected static readonly ComponentType[] OpeningTypes =
        {
            ComponentType.Men, ComponentType.Chuang, ComponentType.MenLianChuang, ComponentType.DaiXingChuang,
            ComponentType.DaiXingDong, ComponentType.PiaoChuang, ComponentType.LaoHuChuang, ComponentType.QiangDong
        };

        /// <summary>
        /// 带玻璃的洞口（窗）。
        /// </summary>
        protected static readonly ComponentType[] GlassTypes =
        {
            ComponentType.Chuang, ComponentType.MenLianChuang, ComponentType.DaiXingChuang, ComponentType.PiaoChuang,
            ComponentType.LaoHuChuang
        };

        /// <summary>
        /// 墙中的柱（墙柱）。
        /// </summary>
        protected static readonly ComponentType[] ColumnTypes =
        {
            ComponentType.Zhu, ComponentType.GouZaoZhu
        };

        /// <summary>
        /// 墙中的梁。
        /// </summary>
        protected static readonly ComponentType[] BeamTypes =
        {
            ComponentType.Liang, ComponentType.AnLiang, ComponentType.QuanLiang, ComponentType.GuoLiang,
            ComponentType.YuZhiGuoLiang
        };

        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            Option = i;
            return GetAllDeductComponents(i);
        }

        /// <summary>
        /// 墙中要扣的全部构件：洞口、柱、梁。
        /// </summary>
        protected IList<ModelInstance> GetAllDeductComponents(CalculatorOptions i)
        {
            // The three type lists are joined into one query, and only components that
            // IsDeductComponent accepts are kept.
            return GetIntersectComponents(i, OpeningTypes.Concat(ColumnTypes).Concat(BeamTypes).ToArray())
                .Where(IsDeductComponent).ToList();
        }

        /// <summary>
        /// 墙减去 GetDeductComponents 的构件：byVolume 为真扣体积，否则扣在墙面上的面积。
        /// </summary>
        protected void Dedcut(CalculatorOptions i, InterResult o, bool byVolume = true)
        {
            Option = i;
            // A named component is deducted as it is, without checking its type against the lists,
            // unlike in HandlerGlass and HandlerQZ.
            if (i.DeductComponent != null)
            {
                // The base method's flag means "by area", so byVolume is inverted: the default
                // true deducts volume.
                base.DedcutCompoent(i, o, null, !byVolume);
                return;
            }
            DeductEach(i, o, GetDeductComponents(i), !byVolume);
        }

        /// <summary>
        /// 墙面减去其中窗（玻璃）的面积。
        /// </summary>
        protected void HandlerGlass(CalculatorOptions i, InterResult o)
        {
            Option = i;
            // A named component that is not a window gives an empty list, so nothing is deducted.
            DeductEach(i, o, i.DeductComponent != null
                ? new List<ModelInstance> { i.DeductComponent }.Where(c => GlassTypes.Contains(c.ComponentType)).ToList()
                : GetIntersectComponents(i, GlassTypes), true);
        }

        /// <summary>
        /// 墙减去其中墙柱的体积。
        /// </summary>
        protected void HandlerQZ(CalculatorOptions i, InterResult o)
        {
            Option = i;
            DeductEach(i, o, i.DeductComponent != null
                ? new List<ModelInstance> { i.DeductComponent }.Where(c => ColumnTypes.Contains(c.ComponentType)).ToList()
                : GetIntersectComponents(i, ColumnTypes), false);
        }

        private void DeductEach(CalculatorOptions i, InterResult o, IList<ModelInstance> components, bool byArea)
        {
            var current = i.DeductComponent;
            try
            {
                // A null list deducts nothing. ToList takes a copy before DeductComponent is
                // changed inside the loop.
                foreach (var component in (components ?? new List<ModelInstance>()).ToList())
                {
                    i.DeductComponent = component;
                    base.DedcutCompoent(i, o, null, byArea);
                }
            }
            finally
            {
                // Runs even when a deduction throws, so the caller's DeductComponent, null
                // included, is restored; a null value makes the next call gather the components
                // again.
                i.DeductComponent = current;
            }
        }
    }
}
