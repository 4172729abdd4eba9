/*
 * Deduction calculator exported as "MNWFEKQLV". It seeds quantity "1" and isDuplicate "False",
 * then looks for surfaces of this instance overlapping "FNSGJRZYMMWFEK" within 0.01. If a first
 * overlapped surface exists, each surface intersecting it adds a Lingkou face to this instance. If
 * none intersect, the quantity drops to "0". SetCommonDeductionThings runs afterwards in every
 * case.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Model;
using BriraLin.RAC.Core.DB.Component.Categories;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MRRNMC, "MNWFEKQLV")]
    public class QiangMianMnwfekqlvCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            #region 参数准备
            ModelInstance modelInstance = i.DebectInstance;
            //开始计算
            o.Parameters.Add(modelInstance, "计算数量", "1");
            o.Parameters.Add(modelInstance, "isDuplicate", "False");
            #endregion

            #region 扣减构件第一种情况
            //获取构件中与其重合的老部分表面，获取构件中该表面与其他表面属相交的表面，若不为空，这部分表面所在的底模需要删除，若为空，该构件整个都是新的，则构件都要删除。
            var OldModelSurfaces = GeomechanicsUtilities.GetOverlappedModelSurface(modelInstance, "FNSGJRZYMMWFEK", 0.01);
            // The first entry must be present and non-null. Only OldModelSurfaces[0] is used;
            // later entries are ignored.
            if (OldModelSurfaces.Count > 0 && OldModelSurfaces[0] != null)
            {
                var IntersectSurfaces = GeomechanicsUtilities.GetIntersectedModelSurfaceOfType(modelInstance, OldModelSurfaces[0], "FNSGJRZYMMWFEK", 0.01);
                if (IntersectSurfaces.Count > 0)
                {
                    foreach (var s in IntersectSurfaces.Keys)
                    {
                        // Each key's Component is cast with as, so a component that is not a
                        // ModelInstance is passed on as null.
                        modelInstance.DeductInstances.Add(DeductionPreprocessor.GetWaterSurfaceAndExportToFaceInstances(s.Component as ModelInstance, s, DeductionMode.Lingkou));
                    }
                }
                else
                {
                    // Update is used because "计算数量" was already added above. The quantity becomes
                    // zero, while the common deduction below still runs.
                    o.Parameters.Update(modelInstance, "计算数量", "0");
                }
            }
            #endregion

            #region 扣减
            var result = this.SetCommonDeductionThings(modelInstance, o);
            #endregion
        }
    }
}
