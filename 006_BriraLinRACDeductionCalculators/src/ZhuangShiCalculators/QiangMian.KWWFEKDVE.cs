/*
 * Deduction calculator exported as "KWWFEKDVE". It sets "计算数量" to "1" for the deducted instance.
 * It then writes faces into neighbouring instances, unless an existing deduct instance is tagged
 * "isDetected". An empty GetOpeningCentralLines result stops it early. Neighbours from
 * i.Customs.B2 that overlap past the default length and whose central line intersects this one as
 * a Line receive an IntersectChoppedOut face. If "DWQRTND" is 90 within tolerance, first-group
 * ghost components with matching height and enough shared length receive a Lingkou face. Faces are
 * stored on the neighbours, not on this instance.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MRRNMC, "KWWFEKDVE")]
    public class QiangMianKwwfekdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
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
            // A true "isDetected" tag on any deduct instance skips all neighbour deductions. The
            // quantity parameter stays as added.
            if (!modelInstance.DeductInstances.Exists(tmp => tmp.GetValueFromTags<bool>("isDetected")))
            {
                //处理墙与相连的墙之间：收缩带
                var output = GetOpeningCentralLines(modelInstance);
                // The opening lines serve only as a gate: zero of them means nothing else runs.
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
                    // The neighbour is deducted only when the intersection is a Line object. Null
                    // or another curve kind is ignored.
                    if (curveIntersect as Line != null)
                    {
                        faceInstance = DeductionPreprocessor.GetWaterSurfaceAndExportToFaceInstances(modelInstance, null, DeductionMode.IntersectChoppedOut);
                        faceInstance = DeductionPreprocessor.GetWaterSurfaceAndExportToFaceInstances(wChildn, null, DeductionMode.IntersectChoppedOut);
                        // The neighbour's list grows only when a face is actually produced.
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
                    // The candidates come from the first ghost group only, and this instance is
                    // excluded by Id. Candidates need both transforms and central lines. They
                    // match only when the neighbour's start Z exactly equals this instance's end
                    // Z, with no tolerance.
                    foreach (var overLapped in modelInstance.RecentGhostCompoents.Values[0].Where(tmp => tmp.Transform != null &&
                        tmp.Id != modelInstance.Id
                        && modelInstance.Transform.UpdatedCentralLine != null
                        && tmp.Transform.UpdatedCentralLine != null
                        && (tmp.Transform.UpdatedCentralLine.GetPoint(0).Z == modelInstance.Transform.UpdatedCentralLine.GetPoint(1).Z)))
                    {
                        var potentialLength = GeomechanicsCalculator.GetLengthInvolved(
                        modelInstance.Transform.UpdatedCentralLine.Curve, overLapped.CentralLine.Value);
                        // The test is strictly greater than the threshold, so a length equal to it
                        // leaves the neighbour alone.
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
