/*
 * Deduction calculator marked by ComponentExport for ComponentType.TianPeng with key "MMBYZCLSC",
 * with one new instance per import. DedcutCompoent pairs the current component's face model with
 * each candidate from three getComponentIdNew queries for the same host and room, loading
 * candidates with ldoKC5. After volume guards, it probes every BooleanOperationsType through i71
 * for agreeing volumes or face values. It then applies the first matching operation with ldopft
 * and records a positive-volume result through setInterReuslt.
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
    /// 保温层扣减保温隔热层
    /// </summary>
    /// 
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.TianPeng, "MMBYZCLSC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TianPengMmbyzclscCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 保温层扣减保温隔热层
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // model1 is the face model of the current component's solid. Its face count bounds the
            // loops over model1's faces below; model2's faces run to its own count.
            var compSolid = NStore.TianPeng.Util.GetSingleSolid(i.ComponentSolid);
            var model1 = NStore.TianPeng.DednBYZQST.getFace(compSolid);//获取面模型
            // faceIndexMax is the last valid face index, e.g. Size 4 gives 3, hence the <= bound
            // in the face loops.
            int faceIndexMax = (int)model1.Size - 1;
            var BYZComponentIdList = NStore.TianPeng.DednBYZQST.getComponentIdNew(15, i.HostId, i.ArchitectureRoomId);
            var TXCCXComponentList = NStore.TianPeng.DednBYZQST.getComponentIdNew(22, i.HostId, i.ArchitectureRoomId);
            var QQComponentList = NStore.TianPeng.DednBYZQST.getComponentIdNew(36, i.HostId, i.ArchitectureRoomId);
            // The merged list runs code 15 results, then 22, then 36, with duplicates kept.
            var ComPonentList = new List<BrariTor.Infrastructure.Repository.Sqlite.ZhuangShiComponent>();
            BYZComponentIdList.ToList().ForEach(delegate(BrariTor.Infrastructure.Repository.Sqlite.ZhuangShiComponent item) { ComPonentList.Add(item); });
            TXCCXComponentList.ToList().ForEach(delegate(BrariTor.Infrastructure.Repository.Sqlite.ZhuangShiComponent item) { ComPonentList.Add(item); });
            QQComponentList.ToList().ForEach(delegate(BrariTor.Infrastructure.Repository.Sqlite.ZhuangShiComponent item) { ComPonentList.Add(item); });
            foreach (var ZhuangShiComponent15 in ComPonentList)
            {
                // ldoKC5 loads the candidate by id, and the model is used as returned, with no
                // GetCopy call.
                var model2 = NStore.TianPeng.DednBYZQST.ldoKC5(ZhuangShiComponent15.Id);
                // A candidate whose volume SmDouble.Equals reports as 0 is dropped before anything
                // else is checked.
                if (Util.SmDouble.Equals(0, model2.vol()))
                {
                    continue;
                }
                // A negative current volume returns from the method, leaving every later candidate
                // unexamined. The check sits inside the loop because i71 can replace model1
                // between candidates.
                if (Util.SmDouble.Compare(model1.vol(), 0) < 0)
                {
                    return;
                }
                double VolVal11 = model1.vol();
                double VolVal12 = model2.vol();
                // 1e-8 is the empty-volume threshold: an empty current model stops the loop, and
                // an empty candidate is skipped.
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
                // Skipped only when both stored volumes differ from the measured ones by at least
                // 1; e.g. VolVal1 left at -1 against a measured 300 differs by 301.
                if (Math.Abs(VolVal1 - VolVal11) >= 1)
                {
                    if (Math.Abs(VolVal2 - VolVal12) >= 1)
                    {
                        continue;
                    }
                }
                // Probe each operation: i71 overwrites model2 and model1. The models match if
                // VolVal1 and VolVal2 agree crosswise with the new volumes within 1, or if any
                // face pair's i76 values lie within 1.
                bool HasIntersection = false;
                foreach (var CanOperationTemp in Enum.GetValues(typeof(BooleanOperationsType)).Cast<BooleanOperationsType>())
                {
                    if (HasIntersection)
                    {
                        break;
                    }
                    string GeoPara1 = NStore.TianPeng.DednBYZQST.GetBooleanOperationsType(CanOperationTemp);
                    NStore.TianPeng.DednBYZQST.i71(out model2, out model1, GeoPara1, CanOperationTemp);
                    // Example: 120.0 against 119.3 differs by 0.7, inside the tolerance; 120.0
                    // against 121.0 differs by 1.0 and fails this strict test.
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
                            // Here the bound is inclusive, so values exactly 1 apart still count
                            // as a match.
                            if (Math.Abs(VolVal3 - Vol4) <= 1)
                            {
                                HasIntersection = true;
                                break;
                            }
                        }
                    }
                }
                // No matching operation means nothing is deducted for this candidate.
                if (!HasIntersection) continue;
                bool operationRes = false;

                // The outer loop value becomes the label given to setInterReuslt; the operation
                // applied is canOperation from the inner search.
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
                            // Leaves the face loop at the first matching pair, so canOperation
                            // keeps the first operation that matched.
                            if (deductFlag)
                            {
                                break;
                            }
                        }
                    }
                    if (deductFlag)
                    {
                        // ldopft's return replaces the local o, which the volume check and
                        // setInterReuslt then use.
                        o = NStore.TianPeng.DednBYZQST.ldopft(o, i, canOperation);

                        double VolVal3 = NStore.TianPeng.Util.CalculateVolume(NStore.TianPeng.Util.GetSingleSolid(o.Volume));

                        // Only a result whose solid volume SmDouble.Compare ranks above 0 is
                        // recorded.
                        if (Util.SmDouble.Compare(VolVal3, 0.0) == 1)
                        {
                            NStore.TianPeng.DednBYZQST.setInterReuslt(o, i, operationType);
                        }
                        // Set even when nothing was recorded, so each candidate gets one attempt.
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
