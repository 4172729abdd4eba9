/*
 * Computes deductions for the wall-side lines of a TiJiao component registered under "MNTFACQDC",
 * picking a routine by room grade. It selects walls with the AngleControlLineAbove type check and
 * still matches related lines through IsAngleControlLineOrRelativeLine. Each routine turns a
 * qualifying wall's Lines into curve loops with GetSideLinearAdapter and passes each curve to the
 * inherited _AddDedcutOffsetOrExtendPropToResult. The default routine first intersects each loop
 * with the other qualifying walls and deducts arcs HalfAndHalf and straight lines WholeAndNone.
 * The special-grade and lower-grade routines deduct every curve of a qualifying wall as
 * WholeAndNone, with no intersection step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.Adapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Geometry;
using ExternalApplication.AddInUtility;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Enum;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// The export attribute carries the interface, the TiJiao component type and the key
    /// "MNTFACQDC"; NonShared gives each import a fresh instance.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator),  ComponentType.TiJiao,"MNTFACQDC"),PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoMntfacqdcCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Overrides the base entry point. The lower-grade test runs before the special-grade test,
        /// so lower grade wins when both pass; the default routine runs only when neither passes.
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions options, InterResult interResult)
        {
            if (this._IsLowerGradeRoom(options))
            {
                //低标准装修作法
                _DedcutByLowerGradeZhuangXiu(options, interResult);
            }
            else
            {
                if (this._IsSpecialGradeRoom(options))
                {
                    //特殊标准装修作法
                    _DedcutBySpecialGradeZhuangXiu(options, interResult);
                }
                else
                {
                    //默认装修作法
                    _DedcutComponentPropertyOfDefaultZhuangXiu(options, interResult);
                }
            }
        }

        /// <summary>
        /// Default-grade routine. For each qualifying wall and each of its curve loops it builds a
        /// curve-to-points map, then deducts only the curves found as keys. Arcs go as HalfAndHalf
        /// and straight lines as WholeAndNone, with the points attached when the array is
        /// non-empty.
        /// </summary>
        private void _DedcutComponentPropertyOfDefaultZhuangXiu(CalculatorOptions options, InterResult interResult)
        {
            // A wall is kept when WillCalculateZhuangShiJiaoMianJifei accepts its properties for
            // the room's grade index and the AngleControlLineAbove type. The query is deferred, so
            // every Count() and ElementAt(j) re-runs this filter over QiangArray.
            var qiangs = interResult.QiangArray.Where(q => WillCalculateZhuangShiJiaoMianJifei(options.RoomZhuangShiGradeIndexInDb, q.ComponentProperties, ComponentTypeInDb.AngleControlLineAbove)).Select(q => q.Component);

            // Each q1 predicate below compares against qiangs.ElementAt(j), so it selects the
            // QiangArray entries holding the wall at position j of the filtered sequence.
            for (int j = 0; j < qiangs.Count(); j++)
            {
                // Builds the side curve loops from the wall's Lines. A null result skips to the
                // next j.
                RvtLinearAdapter linearMaterals = this.GetSideLinearAdapter(qiangs.ElementAt(j).Lines);

                //游离在外的线性不处理
                if (null == linearMaterals) continue;

                //遍历线性构件
                for (int i = 0; i < linearMaterals.CurveLoop.Count; i++)
                {
                    //获取组合线性构件封闭病线性构件中获取交点信息
                    Dictionary<RvtCurveAdapter, XYZPoint[]> edgeIntersectInfoForEach = this.GetEdgeIntersectionPoints(
                        qiangs, linearMaterals.CurveLoop[i]);

                    // The map is computed once per loop, against the whole filtered wall set
                    // including the current wall, and is consulted for each curve of the loop.
                    for (int k = 0; k < linearMaterals.CurveLoop[i].List.Count; k++)
                    {
                        var curve = linearMaterals.CurveLoop[i].List[k];

                        // The shape of the curve selects the way and a predicate that accepts only
                        // related lines of the same shape: IsLineArc for arcs, its negation for
                        // straight lines.
                        if (curve.IsLineArc()) //直线弧
                        {
                            // Example: in a loop holding arc A with one point, arc D with no
                            // points and line E missing from the map, A goes HalfAndHalf with its
                            // point, D goes HalfAndHalf without points, and E is not deducted.
                            if (edgeIntersectInfoForEach.ContainsKey(curve))
                            {
                                // A non-empty point array is passed on; an empty one falls through
                                // to the overload without points.
                                if (edgeIntersectInfoForEach[curve].Length > 0)
                                {
                                    this._AddDedcutOffsetOrExtendPropToResult(options.DedcutType,
                                                                              options.LogOpObject, options.Log,
                                                                              q1 => q1.Component == qiangs.ElementAt(j),
                                                                              interResult.QiangArray,
                                                                              (int)DeucteWayTypeInDb.HalfAndHalf,
                                                                              o => ComponentUtility.IsAngleControlLineOrRelativeLine(o) && o.IsLineArc(),
                                                                              curve, edgeIntersectInfoForEach[curve]);
                                }
                                else
                                {
                                    // Same arc deduction, but with no intersection points.
                                    this._AddDedcutOffsetOrExtendPropToResult(options.DedcutType,
                                                                             options.LogOpObject, options.Log,
                                                                             q1 => q1.Component == qiangs.ElementAt(j),
                                                                             interResult.QiangArray,
                                                                             (int)DeucteWayTypeInDb.HalfAndHalf,
                                                                             o => ComponentUtility.IsAngleControlLineOrRelativeLine(o) && o.IsLineArc(),
                                                                             curve);
                                }
                            }
                        }
                        else//直线
                        {
                            // Straight-line branch, using WholeAndNone.
                            if (edgeIntersectInfoForEach.ContainsKey(curve))
                            {
                                if (edgeIntersectInfoForEach[curve].Length > 0)
                                {
                                    // Passes the intersection points found on this straight curve.
                                    this._AddDedcutOffsetOrExtendPropToResult(options.DedcutType,
                                                                              options.LogOpObject, options.Log,
                                                                              q1 => q1.Component == qiangs.ElementAt(j),
                                                                              interResult.QiangArray,
                                                                              (int)DeucteWayTypeInDb.WholeAndNone,
                                                                              o => ComponentUtility.IsAngleControlLineOrRelativeLine(o) && !o.IsLineArc(),
                                                                              curve, edgeIntersectInfoForEach[curve]);
                                }
                                else
                                {
                                    // The empty-array case passes an explicit null for the points,
                                    // where the arc branch omits the argument.
                                    this._AddDedcutOffsetOrExtendPropToResult(options.DedcutType,
                                                                                options.LogOpObject, options.Log,
                                                                                q1 => q1.Component == qiangs.ElementAt(j),
                                                                                interResult.QiangArray,
                                                                                (int)DeucteWayTypeInDb.WholeAndNone,
                                                                                o => ComponentUtility.IsAngleControlLineOrRelativeLine(o) && !o.IsLineArc(),
                                                                                curve, null);
                                }

                            }
                        }

                    }
                }
            }
        }


        /// <summary>
        /// Special-grade routine. It skips intersection entirely and deducts each curve of a
        /// qualifying wall as WholeAndNone; the two shape branches differ only in their predicate.
        /// </summary>
        private void _DedcutBySpecialGradeZhuangXiu(CalculatorOptions options, InterResult interResult)
        {
            #region  仅扣除房间
            // A wall qualifies only when four checks pass: a non-null Component,
            // _IsSpecialGradeRoom re-checked per wall, a suffix accepted by _CheckSpecialPostfix,
            // and WillCalculateZhuangShiJiaoMianJifei for AngleControlLineAbove.
            foreach (var itemQiang in interResult.QiangArray)
            {
                if (null == itemQiang.Component) continue;

                //如果是特殊标准的房间
                if (this._IsSpecialGradeRoom(options)
                    && _CheckSpecialPostfix(this._GetPostfix(itemQiang.ComponentProperties)))
                {
                    if (WillCalculateZhuangShiJiaoMianJifei(options.RoomZhuangShiGradeIndexInDb, itemQiang.ComponentProperties, ComponentTypeInDb.AngleControlLineAbove))
                    {
                        // A null adapter hits continue in the foreach and moves on to the next
                        // QiangArray entry.
                        RvtLinearAdapter linearMaterals = this.GetSideLinearAdapter(itemQiang.Component.Lines);

                        //游离在外的线性不处理
                        if (null == linearMaterals) continue;

                        //遍历线性构件
                        for (int i = 0; i < linearMaterals.CurveLoop.Count; i++)
                        {
                            for (int k = 0; k < linearMaterals.CurveLoop[i].List.Count; k++)
                            {
                                var curve = linearMaterals.CurveLoop[i].List[k];
                                // Arcs and straight lines both use WholeAndNone here, unlike the
                                // default routine.
                                if (curve.IsLineArc()) //直线弧
                                {
                                    this._AddDedcutOffsetOrExtendPropToResult(options.DedcutType,
                                                              options.LogOpObject, options.Log,
                                                              q1 => q1.Component == itemQiang.Component,
                                                              interResult.QiangArray,
                                                              (int)DeucteWayTypeInDb.WholeAndNone,
                                                              o => ComponentUtility.IsAngleControlLineOrRelativeLine(o) && o.IsLineArc(),
                                                              curve);
                                }

                                else//直线
                                {
                                    this._AddDedcutOffsetOrExtendPropToResult(options.DedcutType,
                                                                                options.LogOpObject, options.Log,
                                                                                q1 => q1.Component == itemQiang.Component,
                                                                                interResult.QiangArray,
                                                                                (int)DeucteWayTypeInDb.WholeAndNone,
                                                                                o => ComponentUtility.IsAngleControlLineOrRelativeLine(o) && !o.IsLineArc(),
                                                                                curve);
                                }
                            }
                        }
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Lower-grade routine. It matches the special-grade routine except for _CheckLowerPostfix
        /// on the suffix and WillCalculateJiaoMianJifei on the wall.
        /// </summary>
        private void _DedcutByLowerGradeZhuangXiu(CalculatorOptions options, InterResult interResult)
        {
            #region  仅扣除房间
            foreach (var itemQiang in interResult.QiangArray)
            {
                if (null == itemQiang.Component) continue;

                //如果是低标准的房间
                if (this._IsLowerGradeRoom(options)
                    && _CheckLowerPostfix(this._GetPostfix(itemQiang.ComponentProperties)))
                {
                    // Uses WillCalculateJiaoMianJifei, not the ZhuangShi variant the other
                    // routines call, so the two checks can be changed independently.
                    if (WillCalculateJiaoMianJifei(options.RoomZhuangShiGradeIndexInDb, itemQiang.ComponentProperties, ComponentTypeInDb.AngleControlLineAbove))
                    {
                        RvtLinearAdapter linearMaterals = this.GetSideLinearAdapter(itemQiang.Component.Lines);

                        //游离在外的线性不处理
                        if (null == linearMaterals) continue;

                        //遍历线性构件
                        for (int i = 0; i < linearMaterals.CurveLoop.Count; i++)
                        {
                            for (int k = 0; k < linearMaterals.CurveLoop[i].List.Count; k++)
                            {
                                var curve = linearMaterals.CurveLoop[i].List[k];
                                // One WholeAndNone deduction per curve without intersection
                                // points; the predicate follows the curve's shape.
                                if (curve.IsLineArc()) //直线弧
                                {
                                    this._AddDedcutOffsetOrExtendPropToResult(options.DedcutType,
                                                              options.LogOpObject, options.Log,
                                                              q1 => q1.Component == itemQiang.Component,
                                                              interResult.QiangArray,
                                                              (int)DeucteWayTypeInDb.WholeAndNone,
                                                              o => ComponentUtility.IsAngleControlLineOrRelativeLine(o) && o.IsLineArc(),
                                                              curve);
                                }

                                else//直线
                                {
                                    this._AddDedcutOffsetOrExtendPropToResult(options.DedcutType,
                                                                                options.LogOpObject, options.Log,
                                                                                q1 => q1.Component == itemQiang.Component,
                                                                                interResult.QiangArray,
                                                                                (int)DeucteWayTypeInDb.WholeAndNone,
                                                                                o => ComponentUtility.IsAngleControlLineOrRelativeLine(o) && !o.IsLineArc(),
                                                                                curve);
                                }
                            }
                        }
                    }
                }
                #endregion
            }
        }



    }
}
