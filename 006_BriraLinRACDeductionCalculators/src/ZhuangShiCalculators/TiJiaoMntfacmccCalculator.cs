/*
 * Computes deductions for the wall-side lines of a TiJiao component registered under "MNTFACMCC",
 * picking one of three routines by the room's decoration grade. Each routine reads walls from
 * interResult.QiangArray and turns each wall's Lines into curve loops through
 * GetSideLinearAdapter. It then hands each curve to the inherited
 * _AddDedcutOffsetOrExtendPropToResult with a deduction way and a predicate for angle-control or
 * related lines of the same shape. Only the default routine intersects the loops with the other
 * walls; the special-grade and lower-grade routines deduct every curve of a qualifying wall as
 * WholeAndNone. Nothing is returned; every outcome goes through that helper.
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
    /// "MNTFACMCC"; CreationPolicy.NonShared gives each import its own instance.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.TiJiao, "MNTFACMCC"), PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoMntfacmccCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Overrides the base entry point. The lower-grade test runs first, so a room that passes
        /// both the lower-grade and special-grade tests takes the lower-grade path. The default
        /// routine runs only when neither test passes.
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
        /// Default-grade routine. For each qualifying wall it intersects every side curve loop with
        /// all qualifying walls, then deducts each curve that has an entry in the intersection
        /// result. Arcs are deducted as HalfAndHalf and straight lines as WholeAndNone, and the
        /// intersection points are passed when there are any. A curve with no entry in the
        /// dictionary is not deducted at all.
        /// </summary>
        private void _DedcutComponentPropertyOfDefaultZhuangXiu(CalculatorOptions options, InterResult interResult)
        {
            // A wall is kept only when its Component is non-null and
            // WillCalculateZhuangShiJiaoMianJifei accepts it for the room's grade index and the
            // AngleControlLine type. The query is deferred, so each Count() and ElementAt(j) below
            // runs the Where filter over QiangArray again.
            var qiangs = interResult.QiangArray.Where(q => null != q.Component && WillCalculateZhuangShiJiaoMianJifei(options.RoomZhuangShiGradeIndexInDb, q.ComponentProperties, ComponentTypeInDb.AngleControlLine)).Select(q => q.Component);

            // The q1 predicates below compare against qiangs.ElementAt(j), so they pick the
            // QiangArray entries that hold the wall at position j of the filtered sequence.
            for (int j = 0; j < qiangs.Count(); j++)
            {
                // Builds the wall's side curve loops from its Lines. A null adapter skips only
                // this wall, and the loop goes on with the next index.
                RvtLinearAdapter linearMaterals = this.GetSideLinearAdapter(qiangs.ElementAt(j).Lines);

                //游离在外的线性不处理
                if (null == linearMaterals) continue;

                //遍历线性构件
                for (int i = 0; i < linearMaterals.CurveLoop.Count; i++)
                {
                    //获取组合线性构件封闭病线性构件中获取交点信息
                    Dictionary<RvtCurveAdapter, XYZPoint[]> edgeIntersectInfoForEach = this.GetEdgeIntersectionPoints(
                        qiangs, linearMaterals.CurveLoop[i]);

                    // The intersection dictionary is keyed by curve. It is built once per loop
                    // against the whole filtered wall set, which includes the current wall, and is
                    // then looked up for each curve of that loop.
                    for (int k = 0; k < linearMaterals.CurveLoop[i].List.Count; k++)
                    {
                        var curve = linearMaterals.CurveLoop[i].List[k];

                        // The curve's shape decides both the deduction way and the related-line
                        // predicate, so an arc is only matched against arc angle-control lines and
                        // a straight curve only against straight ones.
                        if (curve.IsLineArc()) //直线弧
                        {
                            // Example: suppose a loop holds arc A mapped to two points, line B
                            // mapped to an empty array and line C with no entry. A is deducted
                            // HalfAndHalf with its two points, B is deducted WholeAndNone with
                            // null points, and C is skipped.
                            if (edgeIntersectInfoForEach.ContainsKey(curve))
                            {
                                // A non-empty point array is passed as the last argument; an empty
                                // one takes the overload without points instead of passing the
                                // empty array on.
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
                            // Straight-line branch: the deduction way is WholeAndNone and the
                            // predicate negates IsLineArc.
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
                                    // Here an empty point array is sent as an explicit null,
                                    // whereas the arc branch uses the shorter overload.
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
        /// Special-grade routine. No intersection is computed, and every curve of a qualifying wall
        /// is deducted as WholeAndNone with no points. Arcs and straight lines differ only in the
        /// related-line predicate.
        /// </summary>
        private void _DedcutBySpecialGradeZhuangXiu(CalculatorOptions options, InterResult interResult)
        {
            #region  仅扣除房间
            // A wall qualifies only when four checks pass: its Component is non-null, the room
            // still passes _IsSpecialGradeRoom, the suffix from _GetPostfix passes
            // _CheckSpecialPostfix, and WillCalculateZhuangShiJiaoMianJifei accepts it for
            // AngleControlLine.
            foreach (var itemQiang in interResult.QiangArray)
            {
                if (null == itemQiang.Component) continue;

                //如果是特殊标准的房间
                if (this._IsSpecialGradeRoom(options)
                    && _CheckSpecialPostfix(this._GetPostfix(itemQiang.ComponentProperties)))
                {
                    if (WillCalculateZhuangShiJiaoMianJifei(options.RoomZhuangShiGradeIndexInDb, itemQiang.ComponentProperties, ComponentTypeInDb.AngleControlLine))
                    {
                        // A null adapter hits continue inside the foreach, so this wall is skipped
                        // and the next QiangArray entry is examined.
                        RvtLinearAdapter linearMaterals = this.GetSideLinearAdapter(itemQiang.Component.Lines);

                        //游离在外的线性不处理
                        if (null == linearMaterals) continue;

                        //遍历线性构件
                        for (int i = 0; i < linearMaterals.CurveLoop.Count; i++)
                        {
                            for (int k = 0; k < linearMaterals.CurveLoop[i].List.Count; k++)
                            {
                                var curve = linearMaterals.CurveLoop[i].List[k];
                                // Both shapes use WholeAndNone here, unlike the default routine,
                                // where arcs get HalfAndHalf.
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
        /// Lower-grade routine. It mirrors the special-grade routine, but it tests the suffix with
        /// _CheckLowerPostfix and the wall with WillCalculateJiaoMianJifei.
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
                    // This filter is WillCalculateJiaoMianJifei, not the
                    // WillCalculateZhuangShiJiaoMianJifei used by the other two routines, so a
                    // change to one of them does not reach this path.
                    if (WillCalculateJiaoMianJifei(options.RoomZhuangShiGradeIndexInDb, itemQiang.ComponentProperties, ComponentTypeInDb.AngleControlLine))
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
                                // Both shapes are deducted WholeAndNone without intersection
                                // points, one call per curve, with the predicate keyed to the
                                // curve's shape.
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
