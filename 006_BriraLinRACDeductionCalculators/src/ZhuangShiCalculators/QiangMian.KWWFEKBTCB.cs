/*
 * Deduction calculator exported under the key "KWWFEKBTCB". It records a "计算数量" of "1" for the
 * instance being deducted. Unless one of its deduct instances is already tagged "isDetected", it
 * adds faces to neighbouring instances. When GetOpeningCentralLines comes back empty it stops
 * before any neighbour is touched. Otherwise each instance in i.Customs.B2 that overlaps beyond
 * the default length gets an IntersectChoppedOut face when the two central lines intersect as a
 * Line. When "DWQRTND" equals 90 within tolerance, ghost components that line up in height and
 * share enough length each get a Lingkou face. Apart from the parameter written to o, every result
 * goes into the neighbours' own DeductInstances lists.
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
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MRRNMC, "KWWFEKBTCB")]
    public class QiangMianKwwfekbtcbCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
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
            // The deduction pass runs only when no existing deduct instance carries a true
            // "isDetected" tag. An instance already marked this way keeps just its quantity
            // parameter.
            if (!modelInstance.DeductInstances.Exists(tmp => tmp.GetValueFromTags<bool>("isDetected")))
            {
                //处理墙与相连的墙之间：收缩带
                var output = GetOpeningCentralLines(modelInstance);
                // Only the count of the returned opening lines is checked here. An empty result
                // ends the method.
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
                    // Only a result of type Line leads to a deduction. A null result or any other
                    // curve type leaves this neighbour untouched.
                    if (curveIntersect as Line != null)
                    {
                        faceInstance = DeductionPreprocessor.GetWaterSurfaceAndExportToFaceInstances(modelInstance,
                            null, DeductionMode.IntersectChoppedOut);
                        faceInstance = DeductionPreprocessor.GetWaterSurfaceAndExportToFaceInstances(wChildn, null, DeductionMode.IntersectChoppedOut);
                        // A null face adds nothing, so an intersecting neighbour can still end up
                        // with no new deduction.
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
                    // Values[0] takes only the first ghost group. The filter drops this instance
                    // by Id and needs both central lines present. It also needs exact Z equality
                    // between the neighbour's start point and this instance's end point, so a Z of
                    // 3.0 against 3.0000001 does not match.
                    foreach (var overLapped in modelInstance.RecentGhostCompoents.Values[0].Where(tmp => tmp.Transform != null &&
                        tmp.Id != modelInstance.Id
                        && modelInstance.Transform.UpdatedCentralLine != null
                        && tmp.Transform.UpdatedCentralLine != null
                        && (tmp.Transform.UpdatedCentralLine.GetPoint(0).Z == modelInstance.Transform.UpdatedCentralLine.GetPoint(1).Z)))
                    {
                        var potentialLength = GeomechanicsCalculator.GetLengthInvolved(
                        modelInstance.Transform.UpdatedCentralLine.Curve, overLapped.CentralLine.Value);
                        // The comparison is strict, so a shared length exactly equal to
                        // DefaultIntersectionLengthToDeductWall is not deducted.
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
