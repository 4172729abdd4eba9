/*
 * Deduction calculator exported as "WFEBLBSC" with two overrides. GetDeductComponents picks
 * WDQ-category instances from the first ghost group, other than this one, whose "DSJ" lies below
 * this instance's lowest boundary Z and whose "DNQHD" equals its own. DedcutCompoent walks
 * i.Customs.B1 and collects candidates passing CheckPrerequisite for SetCommonDeductionThings,
 * adding at most one Lingkou face to this instance along the way. When that loop neither added a
 * face nor met a repeated candidate, a corner pass runs. In it, B1 neighbours whose central line
 * crosses an opening line give Lingkou faces to both this instance and the neighbour.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.DB.Model;
using BriraLin.RAC.Core.DB.Component.Categories;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.MRRNMC, "WFEBLBSC")]
    public class QiangMianWfeblbscCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 根据构件属性情况获取可能扣减的构件图元
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public override IList<ModelInstance> GetDeductComponents(CalculatorOptions i)
        {
            ModelInstance modelInstance = i.DebectInstance;

            // Without a Transform the method returns null rather than an empty list.
            if (modelInstance.Transform != null)
            {
                //比较刚性:1、设置另外一个图元，2、构件底模的顶标高小于清水墙的底标高
                var innerComponents = modelInstance.RecentGhostCompoents.Values[0].Where(tmp => tmp.Transform != null &&
                    //还能找到所有流水段中正扣的构件
                    tmp.Categories.Contains(ComponentCategories.WDQ.Code)
                    && tmp.Id != modelInstance.Id
                    && (tmp.Properties.Get<double>("DSJ") < modelInstance.Boundary.Value.Min(t => t.Z))
                    && (tmp.Properties.Get<double>("DNQHD") - modelInstance.Properties.Get<double>("DNQHD")).HasSameValueWith(0.0));

                return innerComponents.ToList();
            }
            return null;
        }

        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            #region 参数准备
            ModelInstance modelInstance = i.DebectInstance;
            FaceInstance faceInstance;
            //计算开始
            o.Parameters.Add(modelInstance, "计算数量", "1");
            o.Parameters.Add(modelInstance, "isDuplicate", "False");
            #endregion

            #region 扣减构件
            // The list both collects the candidates handed to SetCommonDeductionThings and records
            // which Ids have already been seen.
            List<ModelInstance> buildComponentList = new List<ModelInstance>();

            bool hasCreateBuildingModel = false;
            //比较刚性寻找需要定制扣减底模面积的构件
            if (modelInstance.Transform != null)
            {
                foreach (var innerComponent in i.Customs.B1)
                {
                    if (this.CheckPrerequisite(modelInstance, innerComponent))
                    {
                        // A candidate whose Id is already in the list sets the flag and ends the
                        // loop. Later B1 entries are then neither checked nor collected.
                        int index = buildComponentList.FindIndex(t => t.Id == innerComponent.Id);
                        if (index >= 0)
                        {
                            hasCreateBuildingModel = true;
                            break;
                        }

                        //定制扣减属性减去计算底模面积！
                        faceInstance = hasCreateBuildingModel ? null : DeductionPreprocessor.GetWaterSurfaceAndExportToFaceInstances(modelInstance, null, DeductionMode.Lingkou);
                        if (faceInstance != null)
                        {
                            modelInstance.DeductInstances.Add(faceInstance);
                            hasCreateBuildingModel = true;
                        }
                        // Every passing candidate is collected, whether or not a face came back.
                        buildComponentList.Add(innerComponent);
                    }
                }
            }
            var result = this.SetCommonDeductionThings(modelInstance, o, buildComponentList);

            #region 扣减内墙转角
            // The corner pass runs only when the loop above neither added a face nor hit a
            // repeated Id.
            if (!hasCreateBuildingModel)
            {
                #region 公共扣减处理
                //根据清水墙与内墙相连的关系扣减内墙伸出部分带来的大开洞、门洞等体积
                var output = GetOpeningCentralLines(modelInstance);
                if (output.Count <= 0)
                {
                    return;
                }

                List<ModelInstance> potentialInnerWalls = GeomechanicsUtilities.FindOverlappedModelInstances(modelInstance,
                    i.Customs.B1,
                    GeomechanicsUtilities.DefaultIntersectionLengthToDeductWall);
                foreach (var wChildn in potentialInnerWalls)
                {
                    //清水墙的中心线穿过这个内墙
                    Curve c = null;
                    // Only the first group of opening lines is scanned, with tolerance 1, and
                    // scanning stops at the first Line result.
                    foreach (var v in output.Values[0])
                    {
                        c = GeomechanicsCalculator.TwoCurvesIntersectOrNot(v, wChildn.CentralLine.Value, 1);
                        if (c as Line != null)
                        {
                            break;
                        }
                    }
                    // Here the test is non-null rather than Line. If no Line is found, c holds the
                    // result for the last opening line. So with lines A and B, A giving null and B
                    // giving some other curve, the deduction still proceeds.
                    if (c != null)
                    {
                        // A fresh face for this instance is requested for each crossing neighbour,
                        // so several may be added.
                        faceInstance = DeductionPreprocessor.GetWaterSurfaceAndExportToFaceInstances(modelInstance, null, DeductionMode.Lingkou);
                        if (faceInstance != null)
                        {
                            modelInstance.DeductInstances.Add(faceInstance);
                        }
                        faceInstance = DeductionPreprocessor.GetWaterSurfaceAndExportToFaceInstances(wChildn, null, DeductionMode.Lingkou);
                        if (faceInstance != null)
                        {
                            wChildn.DeductInstances.Add(faceInstance);
                        }
                    }
                }
                #endregion
            }
            #endregion
            #endregion
        }
    }
}
