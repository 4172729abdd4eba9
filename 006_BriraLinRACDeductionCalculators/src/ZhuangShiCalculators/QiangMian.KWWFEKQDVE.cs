/*
 * Deduction calculator exported as "KWWFEKQDVE". It adds a "计算数量" of "1" to o, then deducts faces
 * on adjoining instances. This is skipped when an existing deduct instance is tagged "isDetected",
 * or when no opening central lines are found. Instances from i.Customs.B2 overlapping past the
 * default length get an IntersectChoppedOut face if the central-line intersection is a Line. A
 * "DWQRTND" of 90, within tolerance, adds a second pass over the first ghost group. In that pass,
 * neighbours at the right height with shared length above the threshold get a Lingkou face. Every
 * face lands in the neighbour's DeductInstances.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.DB.Model;
using BriraLin.RAC.Core.DB.Component.Categories;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MRRNMC, "KWWFEKQDVE")]
    public class QiangMianKwwfekqdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            #region 参数准备
            ModelInstance modelInstance = i.DebectInstance;
            FaceInstance faceInstance;
            //计算开始
            o.Parameters.Add(modelInstance, "计算数量", "1");
            #endregion

            #region 扣减构件
            // One deduct instance tagged "isDetected" is enough to skip the block below.
            if (!modelInstance.DeductInstances.Exists(tmp => tmp.GetValueFromTags<bool>("isDetected")))
            {
                //处理墙与相连的墙之间：收缩带
                var output = GetOpeningCentralLines(modelInstance);
                // A zero count of opening lines returns at once, leaving only the quantity
                // parameter.
                if (output.Count <= 0)
                    return;

                var intersectOp = GeomechanicsUtilities.FindOverlappedModelInstances(modelInstance,
                    i.Customs.B2,
                    GeomechanicsUtilities.DefaultIntersectionLengthToDeductWall);
                foreach (var wChildn in intersectOp)
                {
                    var curveIntersect = GeomechanicsCalculator.TwoCurvesIntersectOrNot(
                        modelInstance.Transform.UpdatedCentralLine.Curve,
                        wChildn.CentralLine.Value,
                        GeomechanicsUtilities.DefaultTollerance);
                    // The check is on type: only a Line result counts, so null or other curves are
                    // passed over.
                    if (curveIntersect as Line != null)
                    {
                        faceInstance = DeductionPreprocessor.GetWaterSurfaceAndExportToFaceInstances(modelInstance, null, DeductionMode.IntersectChoppedOut);
                        faceInstance = DeductionPreprocessor.GetWaterSurfaceAndExportToFaceInstances(wChildn, null, DeductionMode.IntersectChoppedOut);
                        // When no face comes back, the neighbour keeps its list unchanged.
                        if (faceInstance != null)
                        {
                            wChildn.DeductInstances.Add(faceInstance);
                        }
                    }
                }
                if (modelInstance.Properties.GetFirstOrDefaultValue<double>("DWQRTND", 0.0).HasSameValueWith(90.0, GeomechanicsUtilities.DefaultTollerance))
                {
                    //找到从那个面扣减！！！！
                    faceInstance = DeductionPreprocessor.GetWaterSurfaceAndExportToFaceInstances(modelInstance,
                        null, DeductionMode.Lingkou);
                    // The filter excludes this instance by Id and requires central lines on both.
                    // It compares the neighbour's point 0 Z with this instance's point 1 Z for
                    // exact equality.
                    foreach (var overLapped in modelInstance.RecentGhostCompoents.Values[0].Where(tmp => tmp.Transform != null &&
                        tmp.Id != modelInstance.Id
                        && modelInstance.Transform.UpdatedCentralLine != null
                        && tmp.Transform.UpdatedCentralLine != null
                        && (tmp.Transform.UpdatedCentralLine.GetPoint(0).Z == modelInstance.Transform.UpdatedCentralLine.GetPoint(1).Z)))
                    {
                        var potentialLength = GeomechanicsCalculator.GetLengthInvolved(
                        modelInstance.Transform.UpdatedCentralLine.Curve, overLapped.CentralLine.Value);
                        // A length must exceed DefaultIntersectionLengthToDeductWall; equality is
                        // not enough.
                        if (potentialLength > GeomechanicsUtilities.DefaultIntersectionLengthToDeductWall)
                        {
                            faceInstance = DeductionPreprocessor.GetWaterSurfaceAndExportToFaceInstances(overLapped,
                                null, DeductionMode.Lingkou);
                            if (faceInstance != null)
                            {
                                overLapped.DeductInstances.Add(faceInstance);
                            }
                        }
                    }
                }
            }
            #endregion
        }
    }
}
