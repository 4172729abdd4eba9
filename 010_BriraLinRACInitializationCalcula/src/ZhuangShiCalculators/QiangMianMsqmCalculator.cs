/*
 * Computes the MSQm wall value. A positive combined volume from GetVolumeOfWalls is returned
 * directly. Otherwise, across every solid of every calculation unit, the code picks the solid with
 * the largest CalXyUseArea and returns that area times the selected wall's usage factor. It
 * returns 0 when no unit yields a solid. The first unit in CalUnits supplies the usage factor, so
 * the list must not be empty.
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
    /// 墙面Msqm
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.QianBi, "MSQm")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianMsqmCalculator
        : ZhuangShiCommomCalculator, IInitializationCalculator
    {
        /// <summary>
        /// 墙面Msqm计算
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public Core.DB.Property.InterResult Calculate(CalculatorOptions c)
        {
            var revitOptions = c.RevitCalculateContext.Resolve<IRevitCalculatorOptions>();
            var relationship = c.RevitCalculateContext.Resolve<IRevitRelationship>();

            //注意天花的复合构件按规则只选择了一个顶部构件.
            var wallsOfAll = c.CalUnits;
            var wallSelected = wallsOfAll[0];
            var calVolume = GetVolumeOfWalls(wallsOfAll);

            if (calVolume > 0)                             //墙复合有体积.直接使用该体积参与计算.
                return ToCreateInterResult(calVolume);

            ISolid smMaxXYSolid = null;
            foreach (var curCompo in wallsOfAll)
            {
                var wallOption = revitOptions.GetSolidResultOption();//ARCH,MEIDC.FDT_SolidOption.BusinessType.EmbededPropertyCalculate
                var wallGeo = curCompo.Geometry(wallOption);

                for (var solidLoop = 0; solidLoop < wallGeo.Solids.Count; solidLoop++)
                {
                    var smSolid = wallGeo.Solids[solidLoop].ToOfType<ISolid>();
                    // Only a strictly larger area replaces the current solid, so the earliest
                    // solid wins ties.
                    if (smMaxXYSolid == null || smSolid.CalXyUseArea() > smMaxXYSolid.CalXyUseArea())
                        smMaxXYSolid = smSolid;
                }
            }

            var usedVolume = 0.0;
            if (smMaxXYSolid != null)
            {
                // Example: a largest XY area of 6.5 and a usage factor of 0.8 give 5.2.
                usedVolume = smMaxXYSolid.CalXyUseArea() * GetUsageFactor(wallSelected);
            }
            return ToCreateInterResult(usedVolume);
        }
    }
}
