/*
 * Computes deductions for a TiJiao component registered under "MNTFKTCV" from the side lines of
 * walls that pass the NeiMoQiang type check. It picks a routine by room grade, the lower grade
 * being tested first. Curves are passed to the inherited _AddTiJiaoDeuctToResult rather than the
 * offset-or-extend helper. Related lines are matched with IsNeiMoQiangRelativeLine combined with
 * the curve's arc-ness. The default routine intersects each curve loop with the other qualifying
 * walls and deducts arcs HalfAndHalf and straight lines WholeAndNone. The special-grade and
 * lower-grade routines deduct every curve as WholeAndNone without intersection points.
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
    /// "MNTFKTCV"; NonShared gives each import its own instance.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator),  ComponentType.TiJiao,"MNTFKTCV"),PartCreationPolicy(CreationPolicy.NonShared)]
    public class TiJiaoMntfktcvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Overrides the base entry point. Lower grade is checked first and wins if both grade
        /// tests pass; the default routine runs only when neither does.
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
        /// Default-grade routine. For each qualifying wall and each of its curve loops it computes
        /// intersection points against all qualifying walls, then deducts only curves present in
        /// that map. Arcs go as HalfAndHalf and straight lines as WholeAndNone.
        /// </summary>
        private void _DedcutComponentPropertyOfDefaultZhuangXiu(CalculatorOptions options, InterResult interResult)
        {
            // A wall is kept when WillCalculateZhuangShiJiaoMianJifei accepts it for the room's
            // grade index and the NeiMoQiang type. The query is deferred, so each Count() and
            // ElementAt(j) evaluates this filter again.
            var qiangs = interResult.QiangArray.Where(q => WillCalculateZhuangShiJiaoMianJifei(options.RoomZhuangShiGradeIndexInDb, q.ComponentProperties, ComponentTypeInDb.NeiMoQiang)).Select(q => q.Component);

            // The q1 predicates compare against qiangs.ElementAt(j), selecting the QiangArray
            // entries that hold the wall at position j of the filtered sequence.
            for (int j = 0; j < qiangs.Count(); j++)
            {
                // Builds the wall's side curve loops. A null adapter skips this wall and the loop
                // continues with the next index.
                RvtLinearAdapter linearMaterals = this.GetSideLinearAdapter(qiangs.ElementAt(j).Lines);

                //游离在外的线性不处理
                if (null == linearMaterals) continue;

                //遍历线性构件
                for (int i = 0; i < linearMaterals.CurveLoop.Count; i++)
                {
                    //获取组合线性构件封闭病线性构件中获取交点信息
                    Dictionary<RvtCurveAdapter, XYZPoint[]> edgeIntersectInfoForEach = this.GetEdgeIntersectionPoints(
                        qiangs, linearMaterals.CurveLoop[i]);

                    // The curve-to-points map is built once per loop against the whole filtered
                    // wall set, which includes this wall, and is then looked up for each curve.
                    for (int k = 0; k < linearMaterals.CurveLoop[i].List.Count; k++)
                    {
                        var curve = linearMaterals.CurveLoop[i].List[k];

                        // Arcs are paired with IsNeiMoQiangRelativeLine arcs and straight curves
                        // with straight related lines, so the shape decides both the predicate and
                        // the deduction way.
                        if (curve.IsLineArc()) //直线弧
                        {
                            // Example: for arc A with three points, line B with an empty array and
                            // line C absent from the map, A is deducted HalfAndHalf with three
                            // points, B WholeAndNone with null points, and C is skipped.
                            if (edgeIntersectInfoForEach.ContainsKey(curve))
                            {
                                // A non-empty array is passed on; an empty one uses the overload
                                // without points.
                                if (edgeIntersectInfoForEach[curve].Length > 0)
                                {
                                    this._AddTiJiaoDeuctToResult(options.DedcutType,
                                                                              options.LogOpObject, options.Log,
                                                                              q1 => q1.Component == qiangs.ElementAt(j),
                                                                              interResult.QiangArray,
                                                                              (int)DeucteWayTypeInDb.HalfAndHalf,
                                                                              o => ComponentUtility.IsNeiMoQiangRelativeLine(o) && o.IsLineArc(),
                                                                              curve, edgeIntersectInfoForEach[curve]);
                                }
                                else
                                {
                                    // Same arc deduction, but with no intersection points.
                                    this._AddTiJiaoDeuctToResult(options.DedcutType,
                                                                             options.LogOpObject, options.Log,
                                                                             q1 => q1.Component == qiangs.ElementAt(j),
                                                                             interResult.QiangArray,
                                                                             (int)DeucteWayTypeInDb.HalfAndHalf,
                                                                             o => ComponentUtility.IsNeiMoQiangRelativeLine(o) && o.IsLineArc(),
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
                                    this._AddTiJiaoDeuctToResult(options.DedcutType,
                                                                              options.LogOpObject, options.Log,
                                                                              q1 => q1.Component == qiangs.ElementAt(j),
                                                                              interResult.QiangArray,
                                                                              (int)DeucteWayTypeInDb.WholeAndNone,
                                                                              o => ComponentUtility.IsNeiMoQiangRelativeLine(o) && !o.IsLineArc(),
                                                                              curve, edgeIntersectInfoForEach[curve]);
                                }
                                else
                                {
                                    // An empty point array is sent as an explicit null here, while
                                    // the arc branch omits the argument.
                                    this._AddTiJiaoDeuctToResult(options.DedcutType,
                                                                                options.LogOpObject, options.Log,
                                                                                q1 => q1.Component == qiangs.ElementAt(j),
                                                                                interResult.QiangArray,
                                                                                (int)DeucteWayTypeInDb.WholeAndNone,
                                                                                o => ComponentUtility.IsNeiMoQiangRelativeLine(o) && !o.IsLineArc(),
                                                                                curve, null);
                                }

                            }
                        }

                    }
                }
            }
        }


        /// <summary>
        /// Special-grade routine. No intersection is computed, and each curve of a qualifying wall
        /// is deducted as WholeAndNone through _AddTiJiaoDeuctToResult.
        /// </summary>
        private void _DedcutBySpecialGradeZhuangXiu(CalculatorOptions options, InterResult interResult)
        {
            #region  仅扣除房间
            // A wall qualifies only when four checks pass: a non-null Component,
            // _IsSpecialGradeRoom re-checked per wall, a suffix accepted by _CheckSpecialPostfix,
            // and WillCalculateZhuangShiJiaoMianJifei for NeiMoQiang.
            foreach (var itemQiang in interResult.QiangArray)
            {
                if (null == itemQiang.Component) continue;

                //如果是特殊标准的房间
                if (this._IsSpecialGradeRoom(options)
                    && _CheckSpecialPostfix(this._GetPostfix(itemQiang.ComponentProperties)))
                {
                    if (WillCalculateZhuangShiJiaoMianJifei(options.RoomZhuangShiGradeIndexInDb, itemQiang.ComponentProperties, ComponentTypeInDb.NeiMoQiang))
                    {
                        // A null adapter reaches continue in the foreach and moves on to the next
                        // wall.
                        RvtLinearAdapter linearMaterals = this.GetSideLinearAdapter(itemQiang.Component.Lines);

                        //游离在外的线性不处理
                        if (null == linearMaterals) continue;

                        //遍历线性构件
                        for (int i = 0; i < linearMaterals.CurveLoop.Count; i++)
                        {
                            for (int k = 0; k < linearMaterals.CurveLoop[i].List.Count; k++)
                            {
                                var curve = linearMaterals.CurveLoop[i].List[k];
                                // Both shapes use WholeAndNone; only the related-line predicate
                                // differs.
                                if (curve.IsLineArc()) //直线弧
                                {
                                    this._AddTiJiaoDeuctToResult(options.DedcutType,
                                                              options.LogOpObject, options.Log,
                                                              q1 => q1.Component == itemQiang.Component,
                                                              interResult.QiangArray,
                                                              (int)DeucteWayTypeInDb.WholeAndNone,
                                                              o => ComponentUtility.IsNeiMoQiangRelativeLine(o) && o.IsLineArc(),
                                                              curve);
                                }

                                else//直线
                                {
                                    this._AddTiJiaoDeuctToResult(options.DedcutType,
                                                                                options.LogOpObject, options.Log,
                                                                                q1 => q1.Component == itemQiang.Component,
                                                                                interResult.QiangArray,
                                                                                (int)DeucteWayTypeInDb.WholeAndNone,
                                                                                o => ComponentUtility.IsNeiMoQiangRelativeLine(o) && !o.IsLineArc(),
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
        /// Lower-grade routine. It matches the special-grade routine but uses _CheckLowerPostfix
        /// for the suffix and WillCalculateJiaoMianJifei for the wall.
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
                    // This is WillCalculateJiaoMianJifei, not the ZhuangShi variant used by the
                    // other two routines.
                    if (WillCalculateJiaoMianJifei(options.RoomZhuangShiGradeIndexInDb, itemQiang.ComponentProperties, ComponentTypeInDb.NeiMoQiang))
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
                                // One WholeAndNone deduction per curve without points; the
                                // predicate follows the curve's shape.
                                if (curve.IsLineArc()) //直线弧
                                {
                                    this._AddTiJiaoDeuctToResult(options.DedcutType,
                                                              options.LogOpObject, options.Log,
                                                              q1 => q1.Component == itemQiang.Component,
                                                              interResult.QiangArray,
                                                              (int)DeucteWayTypeInDb.WholeAndNone,
                                                              o => ComponentUtility.IsNeiMoQiangRelativeLine(o) && o.IsLineArc(),
                                                              curve);
                                }

                                else//直线
                                {
                                    this._AddTiJiaoDeuctToResult(options.DedcutType,
                                                                                options.LogOpObject, options.Log,
                                                                                q1 => q1.Component == itemQiang.Component,
                                                                                interResult.QiangArray,
                                                                                (int)DeucteWayTypeInDb.WholeAndNone,
                                                                                o => ComponentUtility.IsNeiMoQiangRelativeLine(o) && !o.IsLineArc(),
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
