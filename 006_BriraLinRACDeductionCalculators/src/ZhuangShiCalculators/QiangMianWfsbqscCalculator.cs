/*
 * Calculator for QiangMian under key "WFSBQSC" that looks for related components of type TanHuang,
 * WaiWall or DiJiao. It trims the current instance against the first match in GetCBComponents
 * order. A TanHuang match uses the two-argument TrimBuildTotalData, and a WaiWall or DiJiao match
 * passes true as a third argument. The result replaces o.AdjuestResult; with no match, a NotExist
 * message is recorded instead.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Revit.Calculator.Common;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    [ComponentExport(typeof(IDeductionCalculator), ComponentType.QiangMian, "WFSBQSC")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QiangMianWfsbqscCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        public override void DedcutCompoent(CalculatorOptions i, InterResult o)
        {
            var casidiff = ((ModelInstance)i.CurrentConponent);


            // The query is lazy, so Count() and the foreach each run the filter over the sequence
            // again.
            var fsk = casidiff.GetCBComponents().Where(km => km.ComponentType == ComponentType.TanHuang || km.ComponentType == ComponentType.WaiWall || km.ComponentType == ComponentType.DiJiao);

         if (fsk.Count() > 0)
            {
                List<InterResult> ji = new List<InterResult>();
                // Both branches break, so only the first match is used; a WaiWall listed before a
                // TanHuang is used instead of it.
                foreach (var item in fsk)
                {
                    if (item.ComponentType == ComponentType.TanHuang)
                    {
                        ji = i.CalcOptProc.TrimBuildTotalData(item, casidiff);
                       
                        break;
                    }
                    else
                    {
                        // WaiWall and DiJiao both take this branch.
                        ji = i.CalcOptProc.TrimBuildTotalData(item, casidiff,true);
                        break;
                    }
                }
             o.AdjuestResult = ji;
            }
            else
            {
                // 弹幻线和地脚线都不存在
                var componentInstances = ResultAdapter.NotExist(casidiff, ComponentType.TanHuang, "墙面的计算思路(TanHuang),(DiJiao)");
                // The NotExist items are cast to MessageInstance and appended to
                // CalcOptProc.MoreResult, and o is left unchanged.
                i.CalcOptProc.MoreResult.AddRange( componentInstances.Select(p => (MessageInstance)p));
            }
        }
    }
}
