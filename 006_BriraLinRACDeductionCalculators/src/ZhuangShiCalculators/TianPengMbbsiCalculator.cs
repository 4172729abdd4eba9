/*
 * Registers a deduction calculator under the key "MBBSI" and implements its one override by
 * passing five callbacks to the inherited FamilyWallDeductionTest, typed on ModelInstance and
 * ComponentProperty. The callbacks select candidate components, select the component being
 * deducted, compare types, read load-bearing status and record the deduction, each by calling a
 * base-class helper.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;
namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// NonShared makes the MEF container build a new calculator for each import instead of reusing
    /// one instance.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.TianPengMbbsi, "MBBSI")]
    public class TianPengMbbsiCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 计算
        /// 被扣减构建：tianenWall 天花板
        /// 扣减构建：tianenBeam
        /// 扣减进入被扣减段后，其有效值都是零
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions options, InterResult pResult)
        {
            // Only options reaches the base routine, and the five lambdas must keep the order of
            // its parameter list.
            FamilyWallDeductionTest<ModelInstance, ComponentProperty>(options,
                //来取天花板 过滤天花板 （筛选构建）
                qiang =>
                {
                    return Getbumbbsi(qiang);
                },
                //筛选被扣减构建
                qiang =>
                {
                    return GetComponent(qiang);
                },
                //查看相同类型 石膏板
                (tianenWallBase, tianenBeam) => TypeEquals(tianenWallBase, tianenBeam),
                //查看承重状况 false：不是承重 true：是承重
                (tianenWallBase) => GetLoadBearing(tianenWallBase),
                //创建石膏板扣减
                (tianenWall, tianenBeam, resultValue) =>
                {
                    // resultValue comes from the base routine, and this lambda only forwards it
                    // with both components to Bsicsl.
                    Bsicsl(tianenWall, tianenBeam, resultValue);
                }

            );
        }
    }
}
