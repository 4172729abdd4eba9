/*
 * Deduction calculator marked by ComponentExport for ComponentType.TianPeng with key "MMBYZDLSI",
 * created anew for each import. DedcutCompoent compares the current component's face model with
 * candidates merged from three getComponentIdNew queries for the same host and room, each loaded
 * by ldopt. Candidates pass zero-volume and sign guards, then a probe over every
 * BooleanOperationsType that calls i71 and looks for volumes or i76 face values agreeing within 1.
 * The first matching operation is applied through ldoqt. setInterReuslt records the result only
 * when both it and the current component's solid have positive volume.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;
namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 保温层扣减保温隔热楼梯
    /// </summary>
    /// 
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.TianPeng, "MMBYZDLSI")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TianPengMmbyzdlsiCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 保温层扣减保温隔热楼梯
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // model1 is the face model of the current component's single solid. Its face count
            // fixes faceIndexMax, which bounds the loops over model1's faces below; model2's faces
            // run to its own count.
            var compSolid = NStore.TianPeng.Util.GetSingleSolid(i.ComponentSolid);
            var model1 = NStore.TianPeng.DednBYZQST.getFace(compSolid);//获取面模型
            int faceIndexMax=(int)model1.Size-1;
            // All three queries share the host id and architecture room id and differ only in the
            // leading code.
            var BYZComponentIdList = NStore.TianPeng.DednBYZQST.getComponentIdNew(15, i.HostId,i.ArchitectureRoomId);
            var TXCCXComponentList = NStore.TianPeng.DednBYZQST.getComponentIdNew(22, i.HostId,i.ArchitectureRoomId);
            var QQComponentList = NStore.TianPeng.DednBYZQST.getComponentIdNew(36, i.HostId,i.ArchitectureRoomId);
            // Merged in order 15, 22, 36; a component in more than one query is handled more than
            // once.
            var ComPonentList=new List<BrariTor.Infrastructure.Repository.Sqlite.ZhuangShiComponent>();
            BYZComponentIdList.ToList().ForEach(delegate(BrariTor.Infrastructure.Repository.Sqlite.ZhuangShiComponent item) { ComPonentList.Add(item); });
            TXCCXComponentList.ToList().ForEach(delegate(BrariTor.Infrastructure.Repository.Sqlite.ZhuangShiComponent item) { ComPonentList.Add(item); });
            QQComponentList.ToList().ForEach(delegate(BrariTor.Infrastructure.Repository.Sqlite.ZhuangShiComponent item) { ComPonentList.Add(item); });
            foreach (var ZhuangShiComponent15 in ComPonentList)
            {
                var model2 = NStore.TianPeng.DednBYZQST.ldopt(ZhuangShiComponent15.Id);
                // A candidate that SmDouble.Equals reports as zero volume is skipped before the
                // current model is even measured.
                if (Util.SmDouble.Equals(0, model2.vol()))
                {
                    continue;
                }
                // A negative current volume returns at once. It is tested per candidate because
                // i71 writes model1 through an out parameter, so model1 can change between
                // iterations.
                if (Util.SmDouble.Compare(model1.vol(), 0) < 0)
                {
                    return;
                }
                double VolVal11 = model1.vol();
                double VolVal12 = model2.vol();
                // Volumes under 1e-8 count as empty: an empty current model ends the loop, and an
                // empty candidate is skipped.
                if (VolVal11 < 1e-8)
                {
                    break;
                }
                if (VolVal11 >= 1e-8)
                {
                    if (VolVal12 < 1e-8)
                    {
                        continue;
                    }
                }
                // Both models are passed by ref, so these variables may refer to other objects
                // after triangulation.
                NStore.TianPeng.DednBYZQST.triangulateIfNecessary(ref model1);
                NStore.TianPeng.DednBYZQST.triangulateIfNecessary(ref model2);
                double VolVal1 = -1;
                double VolVal2 = -1;
                if (VolVal11 >= 1e-8)
                {
                    if (VolVal12 >= 1e-8)
                    {
                        VolVal1 = VolVal11;
                        VolVal2 = VolVal12;
                    }
                }
                // Volumes still at -1 were not set, so the candidate is skipped.
                if (VolVal1 < 0)
                {
                    if (VolVal2 < 0)
                    {
                        continue;
                    }
                }
                // Probe pass: i71 runs once per BooleanOperationsType, overwriting model2 and
                // model1. A match is VolVal1 close to the new model2 volume and VolVal2 close to
                // the new model1 volume, or any face pair with i76 values within 1.
                bool HasIntersection = false;
                foreach (var CanOperationTemp in Enum.GetValues(typeof(BooleanOperationsType)).Cast<BooleanOperationsType>())
                {
                    if (HasIntersection)
                    {
                        break;
                    }
                    string GeoPara1 = NStore.TianPeng.DednBYZQST.GetBooleanOperationsType(CanOperationTemp);
                    NStore.TianPeng.DednBYZQST.i71(out model2, out model1, GeoPara1, CanOperationTemp);
                    // Example: VolVal1 64.0 and model2.vol() 64.9 differ by 0.9 < 1; 65.0 would
                    // fail.
                    if (Math.Abs(VolVal1 - model2.vol()) < 1)
                    {
                        if (Math.Abs(VolVal2 - model1.vol()) < 1)
                        {
                            HasIntersection = true;
                            break;
                        }
                    }
                    for (int b = 0; b <= faceIndexMax; ++b)
                    {
                        double VolVal3 = NStore.TianPeng.DednBYZQST.i76(model1.GetFace(b).GetMesh());
                        for (int facemax = 0; facemax < (int)model2.Size; ++facemax)
                        {
                            double Vol4 = NStore.TianPeng.DednBYZQST.i76(model2.GetFace(facemax).GetMesh());
                            // Face values 7.5 and 8.5 differ by exactly 1 and still match, since
                            // this test is <= 1.
                            if (Math.Abs(VolVal3 - Vol4) <= 1)
                            {
                                HasIntersection = true;
                                break;
                            }
                        }
                    }
                }
                // A candidate that no operation matches is left without any deduction.
                if(!HasIntersection)continue;
                bool operationRes = false;

                // operationType is only the label handed to setInterReuslt. The Boolean operation
                // applied is decided by canOperation from the inner search, which calls i71 again.
                foreach (BooleanOperationsType operationType in Enum.GetValues(typeof(BooleanOperationsType)).Cast<BooleanOperationsType>())
                {
                    Console.WriteLine(operationType);
                    if (operationRes)
                    {
                        break;
                    }
                    bool deductFlag = false;
                    BooleanOperationsType canOperation = default(BooleanOperationsType);
                    foreach (BooleanOperationsType CanOperationTemp1 in Enum.GetValues(typeof(BooleanOperationsType)).Cast<BooleanOperationsType>())
                    {
                        if (deductFlag)
                        {
                            break;
                        }
                        string GeoPara1 = NStore.TianPeng.DednBYZQST.GetBooleanOperationsType(CanOperationTemp1);
                        NStore.TianPeng.DednBYZQST.i71(out model2, out model1, GeoPara1, CanOperationTemp1);
                        if (Math.Abs(VolVal1 - model2.vol()) < 1)
                        {
                            if (Math.Abs(VolVal2 - model1.vol()) < 1)
                            {
                                deductFlag = true;
                                canOperation = CanOperationTemp1;
                                break;
                            }
                        }
                        for (int c = 0; c <= faceIndexMax; ++c)
                        {
                            double Vol3 = NStore.TianPeng.DednBYZQST.i76(model1.GetFace(c).GetMesh());
                            for (int d = 0; d < (int)model2.Size; ++d)
                            {
                                double Vol4 = NStore.TianPeng.DednBYZQST.i76(model2.GetFace(d).GetMesh());
                                if (Math.Abs(Vol3 - Vol4) <= 1)
                                {
                                    deductFlag = true;
                                    canOperation = CanOperationTemp1;
                                    break;
                                }
                            }
                            // Stops the face scan after the first matching pair, keeping the
                            // operation that produced it.
                            if (deductFlag)
                            {
                                break;
                            }
                        }
                    }
                    if (deductFlag)
                    {
                        // ldoqt returns the result that replaces the local o, used by the checks
                        // and setInterReuslt below.
                        o = NStore.TianPeng.DednBYZQST.ldoqt(o, i, canOperation);

                        double VolVal3 = NStore.TianPeng.Util.CalculateVolume(NStore.TianPeng.Util.GetSingleSolid(o.Volume));
                        // The current solid is read again from i.ComponentSolid after ldoqt and
                        // must also have positive volume; e.g. a result of 3.2 with a current
                        // solid of 0 is not recorded.
                        compSolid = NStore.TianPeng.Util.GetSingleSolid(i.ComponentSolid);
                        double VolVal4 = NStore.TianPeng.Util.CalculateVolume(compSolid);

                        if (Util.SmDouble.Compare(VolVal3, 0.0) == 1 && Util.SmDouble.Compare(VolVal4, 0.0) == 1)
                        {
                            NStore.TianPeng.DednBYZQST.setInterReuslt(o, i, operationType);         
                        }
                        // Set whether or not the result was recorded, so each candidate gets one
                        // deduction attempt at most.
                        operationRes = true;
                    }
                    if (operationRes)
                    {
                        break;
                    }
                }
            }
        }
    }
}
