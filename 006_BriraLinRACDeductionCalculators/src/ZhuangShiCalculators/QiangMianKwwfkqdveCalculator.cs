/*
 * Sends each selected MEN, CHUANG, ZHUANGSHIMM or GZ model, with two working dictionaries, to
 * RuleCalculator, and totals the volume of every other type in zjkczjlx3. Each zjkczjlx2 entry
 * produced by RuleCalculator is afterwards passed to GetHuifenDictionary. That call uses the
 * inherited huifen11Dictionary and CalType.KWQM_KCTZMMSDSB. The result argument itself is used
 * only inside the RuleCalculator calls.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.Utils;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
   /// <summary>
   /// MEF export for IDeductionCalculator under QIANGMIANWF with the key KWWFKQDVE. NonShared makes
   /// a separate instance for each import.
   /// </summary>
   [ComponentExport(typeof(IDeductionCalculator), ComponentType.QIANGMIANWF, "KWWFKQDVE")]
   [PartCreationPolicy(CreationPolicy.NonShared)]
   /// <summary>
   /// 空墙面无防开楼地面
   /// </summary>
   public class QiangMianKwwfkqdveCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
   {
       /// <summary>
       /// 计算扣除构件
       /// </summary>
       /// <param name="option"></param>
       /// <param name="result"></param>
       public override void DedcutCompoent(CalculatorOptions option, InterResult result)
       {

           //计算扣美施面砖门窗水电设备基础等构件存储至dictionary
           //构件扣除构件类型1 直接扣除内面积  2 记录做法 关联覆地面 乘以厚度 3 当前墙裙未应用的规则体积记录 

           Dictionary<ComponentType, double> zjkczjlx2 = new Dictionary<ComponentType, double>();
           Dictionary<ComponentType, double> zjkczjlx3 = new Dictionary<ComponentType, double>();
           // Types other than MEN, CHUANG, ZHUANGSHIMM and GZ go to zjkczjlx3, and a repeated type
           // has its volume added to the existing entry.
           foreach (var item in option.SelectModels)
           {
               // The four handled cases differ only in the type argument, which always equals the
               // model's own ComponentType.
               switch(item.ComponentType)
               {
                   case ComponentType.MEN:
                       this.RuleCalculator(item, ComponentType.MEN, result, zjkczjlx2, zjkczjlx3);
                       break;
                   case ComponentType.CHUANG:
                       this.RuleCalculator(item, ComponentType.CHUANG, result, zjkczjlx2, zjkczjlx3);
                       break;
                   case ComponentType.ZHUANGSHIMM:
                       this.RuleCalculator(item, ComponentType.ZHUANGSHIMM, result, zjkczjlx2, zjkczjlx3);
                       break;
                   case ComponentType.GZ:
                       this.RuleCalculator(item, ComponentType.GZ, result, zjkczjlx2, zjkczjlx3);
                       break;
                   default:
                       //未做扣除的规则
                       if (zjkczjlx3.ContainsKey(item.ComponentType))
                           zjkczjlx3[item.ComponentType] += item.Volume;
                       else
                           zjkczjlx3.Add(item.ComponentType, item.Volume);
                       break;
               }
           }

           // Only RuleCalculator can have filled zjkczjlx2 in this method. A selection with no
           // MEN, CHUANG, ZHUANGSHIMM or GZ model leaves it empty, and GetHuifenDictionary is
           // never called.
           foreach (var item in zjkczjlx2)
           {
               GetHuifenDictionary( item.Value, huifen11Dictionary, item.Key, CalType.KWQM_KCTZMMSDSB);
           }
       }
    }
}
