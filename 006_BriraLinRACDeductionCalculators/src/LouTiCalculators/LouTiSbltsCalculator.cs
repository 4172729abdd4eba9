/*
 * Runs the same wall and door procedure as LouTiSbb2Calculator on GLLX_BOXSTB beam analyses, but
 * writes under the keys "梁托扣长度" and "梁边至门边距离". Beams, walls and doors are taken from def and
 * joined through def.JoinWrapElements, each group before the loop that uses it. Walls count when
 * joined both ways or when they meet the beam's bottom or top level. Doors count when the beam's
 * box contains their corners.
 */
namespace BriraLin.RAC.DeductionCalculators.LouTiCalculators
{
    using System;
    using System.Linq;

    using BriraLin.RAC.Core.DB.Component;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Core.DB.Component.Instances;
    using BriraLin.RAC.Core.Calculate.PropertyAdapter;
    using BriraLin.RAC.Core.DB.Property;

    using BriraLin.RvtWrapper.Core.DB;
    using BriraLin.RvtWrapper.Core.DB.Architecture;
    using BriraLin.Framework.Utils;
    using System.ComponentModel.Composition;

    /// <summary>
    /// Each import receives its own instance because of the NonShared policy.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.SBLTS, "SBLTS")]
    public class LouTiSbltsCalculator : BaseLouTiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Only def is used. Values are appended once per matching wall or door, so repeated keys
        /// on a beam are possible.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions opt, InterResult def)
        {

            var beamAnls = def.ModelAnalyses
                .Where(m => m.ModelInstance.ParentModel.Type == ComponentType.GLLX_BOXSTB)
                .ToList();
            def.JoinWrapElements(beamAnls.Select(m=>m.ModelInstance.Instance).ToList());
            TraceTime("开始关联墙体");
            var wallAnls = def.ModelAnalyses
                .Where(m => m.ModelInstance.ParentModel.Type == ComponentType.EC_WALL_LAYERS)
                .ToList();
            // Walls are iterated as instances, and each is paired with its analysis by
            // ModelInstance.Id against the instance Id.
            var wallInss = def.ModelInstances.Where(m => m.ParentModel.Type == ComponentType.EC_WALL_LAYERS).ToList();
            def.JoinWrapElements(wallAnls.Select(m=>m.ModelInstance.Instance).ToList());
            TraceTime("开始关联墙体完毕");
            foreach (var anl in beamAnls)
            {
                foreach (var wallInf in wallInss)
                {
                    // JoinElements holds source ids. A value is written only when the beam lists
                    // the wall's SourceId and the wall's joins list the beam's SourceId.
                    if (anl.JoinElements.Any(item => (item.Id.Equals(wallInf.SourceId))))
                    {
                        // 计算 与 墙体相交的长度
                        foreach (var wallAnl in wallAnls)
                        {
                            if (wallAnl.ModelInstance.Id.Equals(wallInf.Id))
                            {
                                foreach (var join in wallAnl.JoinElements)
                                {
                                    if (join.Id.Equals(anl.ModelInstance.SourceId))
                                    {
                                        // Stores the length of the wall analysis's full geometry,
                                        // rounded to three decimals.
                                        anl.DerivedDatas.Add(
                                            "梁托扣长度",
                                            Math.Round(wallAnl.Geometry.Value.GetLength(), 3).ToString());
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Fallback for walls with no join, using exact level equality. It matches
                        // a wall whose top equals the beam bottom but whose bottom differs, or one
                        // whose bottom equals the beam top but whose top differs. For example, a
                        // beam from 10 to 11 meets a wall from 11 to 20.
                        if ((wallInf.BottomLevel != anl.ModelInstance.BottomLevel() && wallInf.TopLevel == anl.ModelInstance.BottomLevel()) ||
                            (wallInf.TopLevel != anl.ModelInstance.TopLevel() && wallInf.BottomLevel == anl.ModelInstance.TopLevel()))
                        {
                            // The beam height without rounding; the 10 to 11 beam gives
                            // FootToM(1).
                            anl.DerivedDatas.Add("梁托扣长度", (anl.ModelInstance.TopLevel() - anl.ModelInstance.BottomLevel()).FootToM().ToString());
                        }
                    }
                }
            }
            TraceTime("开始关联门");
            var doorAnls = def.ModelAnalyses
                .Where(m => m.ModelInstance.ParentModel.Type == ComponentType.standard_M)
                .ToList();
            var doorInss = def.ModelInstances.Where(m => m.ParentModel.Type == ComponentType.standard_M).ToList();
            // Doors are joined here, yet the following loop relies only on IsContainmentInclude.
            def.JoinWrapElements(doorAnls.Select(m=>m.ModelInstance.Instance).ToList());
            TraceTime("开始关联门完毕");
            foreach (var anl in beamAnls)
            {
                foreach (var doorInf in doorInss)
                {
                    // Only doors whose LeftUp and RightDown corners pass the beam's containment
                    // test, given 0.10, are measured.
                    if (anl.ModelInstance.IsContainmentInclude(doorInf.LeftUp(), doorInf.RightDown(), 0.10))
                    {
                        //计算与门相交的长度
                        foreach (var doorAnl in doorAnls)
                        {
                            if (doorAnl.ModelInstance.Id.Equals(doorInf.Id))
                            {
                                // Equal corner Y means the face branch. In the end-face branch the
                                // value is RightDown.Y minus LeftUp.Y through FootToM, rounded to
                                // three places.
                                if (doorInf.LeftUp().Y == doorInf.RightDown().Y)
                                {
                                    // 面
                                    var minDis =
                                        Math.Min(
                                            Math.Min(
                                                doorInf.LeftUp().X - anl.ModelInstance.LeftUp().X,
                                                doorInf.RightDown().X - anl.ModelInstance.LeftUp().X),
                                            Math.Min(
                                                anl.ModelInstance.RightDown().X - doorInf.LeftUp().X,
                                                anl.ModelInstance.RightDown().X - doorInf.RightDown().X));
                                    // The distance is the minimum of four signed X differences
                                    // between door corners and beam ends. For a beam spanning 0 to
                                    // 10 and a door spanning 6 to 9, the differences are 6, 9, 4
                                    // and 1, so 1 is stored.
                                    anl.DerivedDatas.Add("梁边至门边距离", minDis.FootToM().ToString());
                                    // The rounded door geometry length is added only when geometry
                                    // is present.
                                    if (doorAnl.Geometry != null)
                                    {
                                        //将门分析数据 挂到 构件（数据结构混乱）
                                        anl.DerivedDatas.Add(
                                            "梁托扣长度",
                                            Math.Round(doorAnl.Geometry.Value.GetLength(), 3).ToString());
                                        continue;
                                    }

                                }
                                else
                                {
                                    //端面
                                    anl.DerivedDatas.Add(
                                        "梁托扣长度",
                                        Math.Round(
                                            (doorInf.RightDown().Y - doorInf.LeftUp().Y).FootToM(),
                                            3).ToString());
                                }
                            }
                        }
                    }
                }
            }

        }
    }
}
