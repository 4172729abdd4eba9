/*
 * Computes the Vqm wall value as the combined volume that GetVolumeOfWalls reports for all
 * calculation units. The volume is returned with no area correction, including when it is zero or
 * negative.
 */
using System;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;
using Guid = System.Guid;

namespace BriraLin.RAC.InitializationCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 墙面Vqm
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.QianBi, "Vqm")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianVqmCalculator
        : ZhuangShiCommomCalculator, IInitializationCalculator
    {
        /// <summary>
        /// 墙面Vqm计算
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public Core.DB.Property.InterResult Calculate(CalculatorOptions c)
        {
            var revitOptions = c.RevitCalculateContext.Resolve<IRevitCalculatorOptions>();
            var relationship = c.RevitCalculateContext.Resolve<IRevitRelationship>();

            var walls = c.CalUnits;
            // The first unit is read before the volume is computed, so CalUnits must hold at least
            // one unit.
            var wallSelected = walls[0];
            var calVolume = GetVolumeOfWalls(walls);
            return ToCreateInterResult(calVolume);
        }
    }
}
