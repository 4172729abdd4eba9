/*
 * Writes derived values onto each GLLX_BOXSTB beam analysis in def, drawn from the EC_WALL_LAYERS
 * walls and standard_M doors around it. Beams, walls and doors are each collected from
 * def.ModelAnalyses, with matching def.ModelInstances for walls and doors. Each group is passed to
 * def.JoinWrapElements before its loop reads anything. A wall adds a value when it and the beam
 * list each other in JoinElements, or when its level range ends at the beam's bottom or starts at
 * its top. A door adds values when the beam's box contains its corners. Every value goes into
 * DerivedDatas as a string.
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
    /// The NonShared policy makes composition create a separate calculator for each import.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.SBB2, "SBB2")]
    public class LouTiSbb2Calculator : BaseLouTiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// opt is never read; input and output both live in def. One entry is added per matching
        /// pair, so a beam near several walls or doors gets the same key several times.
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
            // Wall instances drive the loop and are linked back to their analyses by comparing
            // ModelInstance.Id with the instance Id.
            var wallInss = def.ModelInstances.Where(m => m.ParentModel.Type == ComponentType.EC_WALL_LAYERS).ToList();
            def.JoinWrapElements(wallAnls.Select(m=>m.ModelInstance.Instance).ToList());
            TraceTime("开始关联墙体完毕");
            foreach (var anl in beamAnls)
            {
                foreach (var wallInf in wallInss)
                {
                    // Join elements carry source ids, so the beam's joins are tested against the
                    // wall's SourceId. The inner loop then requires the wall's joins to list the
                    // beam's SourceId too, so both sides must agree.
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
                                        // The stored value is the whole wall analysis geometry
                                        // length rounded to three places, not a length measured on
                                        // the beam.
                                        anl.DerivedDatas.Add(
                                            "次梁托扣长度",
                                            Math.Round(wallAnl.Geometry.Value.GetLength(), 3).ToString());
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // This applies only to walls the beam is not joined to. The wall must end
                        // exactly at the beam bottom without sharing it, or start exactly at the
                        // beam top without sharing it. For example, a beam from 10 to 11 and a
                        // wall from 0 to 10 match the first case.
                        if ((wallInf.BottomLevel != anl.ModelInstance.BottomLevel() && wallInf.TopLevel == anl.ModelInstance.BottomLevel()) ||
                            (wallInf.TopLevel != anl.ModelInstance.TopLevel() && wallInf.BottomLevel == anl.ModelInstance.TopLevel()))
                        {
                            // Stores the beam's own height, unrounded; for the 10 to 11 beam this
                            // is FootToM(1).
                            anl.DerivedDatas.Add("次梁托扣长度", (anl.ModelInstance.TopLevel() - anl.ModelInstance.BottomLevel()).FootToM().ToString());
                        }
                    }
                }
            }
            TraceTime("开始关联门");
            var doorAnls = def.ModelAnalyses
                .Where(m => m.ModelInstance.ParentModel.Type == ComponentType.standard_M)
                .ToList();
            var doorInss = def.ModelInstances.Where(m => m.ParentModel.Type == ComponentType.standard_M).ToList();
            // Door joins are requested, but the door loop tests box containment and never reads
            // door JoinElements.
            def.JoinWrapElements(doorAnls.Select(m=>m.ModelInstance.Instance).ToList());
            TraceTime("开始关联门完毕");
            foreach (var anl in beamAnls)
            {
                foreach (var doorInf in doorInss)
                {
                    // Containment takes the door's LeftUp and RightDown corners, with 0.10 as the
                    // third argument.
                    if (anl.ModelInstance.IsContainmentInclude(doorInf.LeftUp(), doorInf.RightDown(), 0.10))
                    {
                        //计算与门相交的长度
                        foreach (var doorAnl in doorAnls)
                        {
                            if (doorAnl.ModelInstance.Id.Equals(doorInf.Id))
                            {
                                // When both corners share a Y value, the face branch works on X
                                // gaps. Otherwise the end-face branch stores RightDown.Y minus
                                // LeftUp.Y through FootToM, rounded to three places; Y from 2 to 4
                                // gives FootToM(2).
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
                                    // Takes the smallest of four signed X gaps between door
                                    // corners and beam ends, unrounded. For a beam spanning X 0 to
                                    // 10 and a door spanning 3 to 5, the gaps are 3, 5, 7 and 5,
                                    // so 3 is stored. The value is negative if a door edge lies
                                    // outside the beam.
                                    anl.DerivedDatas.Add("次梁边至门边距离", minDis.FootToM().ToString());
                                    // The door geometry length is added only when the analysis has
                                    // geometry; otherwise only the distance is stored.
                                    if (doorAnl.Geometry != null)
                                    {
                                        //将门分析数据 挂到 构件（数据结构混乱）
                                        anl.DerivedDatas.Add(
                                            "次梁托扣长度",
                                            Math.Round(doorAnl.Geometry.Value.GetLength(), 3).ToString());
                                        continue;
                                    }

                                }
                                else
                                {
                                    //端面
                                    anl.DerivedDatas.Add(
                                        "次梁托扣长度",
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
