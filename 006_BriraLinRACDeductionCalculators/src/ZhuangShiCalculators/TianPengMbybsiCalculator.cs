/*
 * Computes deductions for a TianPeng component registered under "MBYBSI" from walls whose
 * properties pass the InternalPartitionPlaster type check. It picks a routine by room grade,
 * testing the lower grade first. Unlike the line-based calculators it reads no geometry: each
 * qualifying wall is passed whole to the inherited _AddDedcutPropToResult with WholeAndNone and a
 * null final argument.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using ExternalApplication.AddInUtility;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// Export and creation policy are given as two separate attributes; NonShared gives each import
    /// its own instance.
    /// </summary>
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.TianPeng, "MBYBSI") ]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TianPengMbybsiCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// Lower grade is tested first, so it wins when both grade tests pass; the default routine
        /// runs only when neither passes.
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

        private void _DedcutComponentPropertyOfDefaultZhuangXiu(CalculatorOptions options, InterResult interResult)
        {
            // The query is deferred, so each Count() and ElementAt(i) below re-runs the
            // WillCalculateZhuangShiJiaoMianJifei filter over QiangArray.
            var internalPartitionPlaster = interResult.QiangArray
                .Where(q => WillCalculateZhuangShiJiaoMianJifei(options.RoomZhuangShiGradeIndexInDb, q.ComponentProperties,ComponentTypeInDb.InternalPartitionPlaster))
                .Select(q=>q.Component);

            // One deduction per qualifying wall: if three walls pass the filter, three calls are
            // made, each selecting the QiangArray entries whose Component equals the i-th wall.
            for (int i = 0; i < internalPartitionPlaster.Count(); i++)
            {
                this._AddDedcutPropToResult(options.DedcutType, options.LogOpObject, options.Log,
                                            o => o.Component == internalPartitionPlaster.ElementAt(i),
                                            interResult.QiangArray,
                                            (int)DeucteWayTypeInDb.WholeAndNone,
                                            null);
            }
        }

        /// <summary>
        /// Special-grade routine. A wall qualifies when its Component is non-null, the room passes
        /// _IsSpecialGradeRoom, its suffix passes _CheckSpecialPostfix, and
        /// WillCalculateZhuangShiJiaoMianJifei accepts it.
        /// </summary>
        private void _DedcutBySpecialGradeZhuangXiu(CalculatorOptions options, InterResult interResult)
        {
            #region  仅扣除房间
            foreach (var itemQiang in interResult.QiangArray)
            {
                if (null == itemQiang.Component) continue;

                //如果是特殊标准的房间
                if (this._IsSpecialGradeRoom(options)
                    && _CheckSpecialPostfix(this._GetPostfix(itemQiang.ComponentProperties)))
                {
                    if (WillCalculateZhuangShiJiaoMianJifei(options.RoomZhuangShiGradeIndexInDb, itemQiang.ComponentProperties, ComponentTypeInDb.InternalPartitionPlaster))
                    {
                        this._AddDedcutPropToResult(options.DedcutType, options.LogOpObject, options.Log,
                                                        o => o.Component == itemQiang.Component,
                                                        interResult.QiangArray,
                                                        (int)DeucteWayTypeInDb.WholeAndNone,
                                                        null);
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Lower-grade routine. It mirrors the special-grade routine but uses _CheckLowerPostfix
        /// and WillCalculateJiaoMianJifei.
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
                    // Uses WillCalculateJiaoMianJifei rather than the ZhuangShi variant the other
                    // two routines call.
                    if (WillCalculateJiaoMianJifei(options.RoomZhuangShiGradeIndexInDb, itemQiang.ComponentProperties, ComponentTypeInDb.InternalPartitionPlaster))
                    {
                        this._AddDedcutPropToResult(options.DedcutType, options.LogOpObject, options.Log,
                                                        o => o.Component == itemQiang.Component,
                                                        interResult.QiangArray,
                                                        (int)DeucteWayTypeInDb.WholeAndNone,
                                                        null);
                    }
                }
                #endregion
            }
        }
    }
}
