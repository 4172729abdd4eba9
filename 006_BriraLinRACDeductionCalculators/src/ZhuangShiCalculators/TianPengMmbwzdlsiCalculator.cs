/*
 * Deduction calculator marked by ComponentExport as an IDeductionCalculator for
 * ComponentType.TianPeng with key "MMBWZDLSI", and the NonShared creation policy gives each import
 * its own instance. DedcutCompoent takes the current component's face model and gathers candidates
 * from three getComponentIdNew queries for the same host and room. It loads each candidate's model
 * with ldopt. A candidate goes on only if some BooleanOperationsType makes i71 produce models
 * whose volumes, or some pair of face values from i76, agree within 1. The operation found that
 * way is applied with ldopt, and setInterReuslt records the result when its solid has positive
 * volume.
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
    /// 保温层扣减保温隔热外墙板
    /// </summary>
    /// 
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.TianPeng, "MMBWZDLSI")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class TianPengMmbwzdlsiCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 保温层扣减保温隔热外墙板
        /// </summary>
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            // model1 comes from the current component's single solid. faceIndexMax from its face
            // count bounds the loops over model1's faces; model2's faces run to its own count.
            var compSolid = NStore.TianPeng.Util.GetSingleSolid(i.ComponentSolid);
            var model1 = NStore.TianPeng.DednBYZQST.getFace(compSolid);//获取面模型
            // Inclusive last index: a face model whose Size is 6 gives 5, which is why the face
            // loops below use <=.
            int faceIndexMax = (int)model1.Size - 1;
            var BYZComponentIdList = NStore.TianPeng.DednBYZQST.getComponentIdNew(15, i.HostId, i.ArchitectureRoomId);
            var TXCCXComponentList = NStore.TianPeng.DednBYZQST.getComponentIdNew(22, i.HostId, i.ArchitectureRoomId);
            var QQComponentList = NStore.TianPeng.DednBYZQST.getComponentIdNew(36, i.HostId, i.ArchitectureRoomId);
            // Candidates are appended in query order: code 15 results first, then 22, then 36.
            // Duplicates are not removed, so a component returned by two queries is processed
            // twice.
            var ComPonentList = new List<BrariTor.Infrastructure.Repository.Sqlite.ZhuangShiComponent>();
            BYZComponentIdList.ToList().ForEach(delegate(BrariTor.Infrastructure.Repository.Sqlite.ZhuangShiComponent item) { ComPonentList.Add(item); });
            TXCCXComponentList.ToList().ForEach(delegate(BrariTor.Infrastructure.Repository.Sqlite.ZhuangShiComponent item) { ComPonentList.Add(item); });
            QQComponentList.ToList().ForEach(delegate(BrariTor.Infrastructure.Repository.Sqlite.ZhuangShiComponent item) { ComPonentList.Add(item); });
            // model1 is shared across iterations: i71 writes it through an out parameter, so a
            // later candidate is compared with the model1 left by the previous one.
            foreach (var ZhuangShiComponent15 in ComPonentList)
            {
                var model2 = NStore.TianPeng.DednBYZQST.ldopt(ZhuangShiComponent15.Id);
                model2 = model2.GetCopy();
                double VolVal11 = model1.vol();
                double VolVal12 = model2.vol();
                // Below 1e-8 a volume counts as empty. An empty current model ends the loop for
                // all remaining candidates, while an empty candidate only skips itself.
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
                // Both calls take the model by ref, so these variables may hold different model
                // objects afterwards.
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
                // Probe: for each BooleanOperationsType in Enum.GetValues order,
                // GetBooleanOperationsType supplies the string passed to i71, which overwrites
                // model2 and model1. A match is either both volumes agreeing crosswise within 1,
                // or any face pair whose i76 values differ by at most 1.
                bool HasIntersection = false;
                foreach (var CanOperationTemp in Enum.GetValues(typeof(BooleanOperationsType)).Cast<BooleanOperationsType>())
                {
                    if (HasIntersection)
                    {
                        break;
                    }
                    string GeoPara1 = NStore.TianPeng.DednBYZQST.GetBooleanOperationsType(CanOperationTemp);
                    NStore.TianPeng.DednBYZQST.i71(out model2, out model1, GeoPara1, CanOperationTemp);
                    // Example: VolVal1 500.0 against model2.vol() 500.6 differs by 0.6 < 1, so
                    // VolVal2 is then tested against model1.vol() the same way.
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
                            // Example: face values 12.3 and 13.1 differ by 0.8 ≤ 1, which is a
                            // match. The break leaves only the inner loop, and the HasIntersection
                            // check stops the probe at the next operation.
                            if (Math.Abs(VolVal3 - Vol4) <= 1)
                            {
                                HasIntersection = true;
                                break;
                            }
                        }
                    }
                }
                if (!HasIntersection) continue;
                bool operationRes = false;

                // operationType only labels the result passed to setInterReuslt. The operation
                // applied is canOperation, found by an inner search that repeats the probe's two
                // tests with fresh i71 calls.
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
                            if (deductFlag)
                            {
                                break;
                            }
                        }
                    }
                    if (deductFlag)
                    {
                        // The three-argument ldopt returns the result that replaces the parameter
                        // o, so the volume check and setInterReuslt use that returned object
                        // rather than the caller's reference.
                        o = NStore.TianPeng.DednBYZQST.ldopt(o, i, canOperation);

                        double VolVal3 = NStore.TianPeng.Util.CalculateVolume(NStore.TianPeng.Util.GetSingleSolid(o.Volume));

                        // SmDouble.Compare returning 1 is treated as greater than zero, so an
                        // empty result is not recorded.
                        if (Util.SmDouble.Compare(VolVal3, 0.0) == 1)
                        {
                            NStore.TianPeng.DednBYZQST.setInterReuslt(o, i, operationType);
                        }

                        // Set once a deduction is attempted, whether recorded or not, so each
                        // candidate gets at most one attempt.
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
