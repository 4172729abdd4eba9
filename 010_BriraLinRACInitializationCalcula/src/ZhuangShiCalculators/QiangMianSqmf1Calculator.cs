/*
 * Computes the SQmf1 wall value. A positive combined volume from GetVolumeOfWalls is returned
 * directly. Otherwise the code scans every solid of every calculation unit, keeps the one with the
 * largest CalXyUseArea, and returns that solid's CalXyUseArea2. It returns 0 when no unit yields a
 * solid. CalUnits must hold at least one unit, because the first is read before the volume check.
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
    /// SQmf1类型墙面基础面积计算
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.QianBi, "SQmf1")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianSqmf1Calculator
        : ZhuangShiCommomCalculator, IInitializationCalculator
    {
        /// <summary>
        /// 墙面计算基础面积Sqmf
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

            var rvtBuilding = revitOptions.RevitBuilding;
            var rvtProject = revitOptions.RevitBuilding.Inherit<IRvtProject>();

            ISolid smMaxXYSolid = null;
            foreach (var curCompo in wallsOfAll)
            {
                var wallOption = revitOptions.GetSolidResultOption();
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

            var usedMenJi = 0.0;
            if (smMaxXYSolid != null)
            {
                // The solid is chosen by CalXyUseArea but measured with CalXyUseArea2, so the
                // returned figure can differ from the one used to choose it.
                usedMenJi = smMaxXYSolid.CalXyUseArea2();
            }
            return ToCreateInterResult(usedMenJi);
        }
    }
}
