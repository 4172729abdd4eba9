/*
 * Sorts the selected models. MEN, CHUANG, ZHUANGSHIMM and GZ models are handed one at a time to
 * RuleCalculator, together with two working dictionaries. Every other type only has its volume
 * totalled per type. After the walk, each entry RuleCalculator left in zjkczjlx2 is passed to
 * GetHuifenDictionary with huifen11Dictionary under CalType.KWQM_KCTZMMSDSB. huifen11Dictionary is
 * not declared in this method and comes from the class hierarchy. The result argument is used only
 * through the RuleCalculator calls.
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
    /// MEF exports this class under the IDeductionCalculator contract for QIANGMIANWF with the key
    /// KWWFKBTCB. NonShared gives each import its own instance, so instance members are not shared
    /// between imports.
    /// </summary>
    [ComponentExport( typeof( IDeductionCalculator ), ComponentType.QIANGMIANWF, "KWWFKBTCB" )]
    [PartCreationPolicy( CreationPolicy.NonShared )]
    /// <summary>
    /// 空墙面无防开板踢脚板
    /// </summary>
    public class QiangMianKwwfkbtcbCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// 计算扣除构件
        /// </summary>
        /// <param name="option"></param>
        /// <param name="result"></param>
        public override void DedcutCompoent( CalculatorOptions option, InterResult result )
        {

            //计算扣美施面砖门窗水电设备基础等构件存储至dictionary
            //构件扣除构件类型1 直接扣除内面积  2 记录做法 关联覆地面 乘以厚度 3 当前墙裙未应用的规则体积记录 

            Dictionary<ComponentType, double> zjkczjlx2 = new Dictionary<ComponentType, double>();
            Dictionary<ComponentType, double> zjkczjlx3 = new Dictionary<ComponentType, double>();
            // Any type other than the four opening or column types is recorded by volume, and the
            // volumes of a repeated type are summed.
            foreach (var item in option.SelectModels)
            {
                // Each handled case passes the model's own type, so the four calls differ only in
                // that argument.
                switch (item.ComponentType)
                {
                    case ComponentType.MEN:
                        this.RuleCalculator( item, ComponentType.MEN, result, zjkczjlx2, zjkczjlx3 );
                        break;
                    case ComponentType.CHUANG:
                        this.RuleCalculator( item, ComponentType.CHUANG, result, zjkczjlx2, zjkczjlx3 );
                        break;
                    case ComponentType.ZHUANGSHIMM:
                        this.RuleCalculator( item, ComponentType.ZHUANGSHIMM, result, zjkczjlx2, zjkczjlx3 );
                        break;
                    case ComponentType.GZ:
                        this.RuleCalculator( item, ComponentType.GZ, result, zjkczjlx2, zjkczjlx3 );
                        break;
                    default:
                        //未做扣除的规则
                        if (zjkczjlx3.ContainsKey( item.ComponentType ))
                            zjkczjlx3[item.ComponentType] += item.Volume;
                        else
                            zjkczjlx3.Add( item.ComponentType, item.Volume );
                        break;
                }
            }

            // In this method zjkczjlx2 is touched only by RuleCalculator, so a selection without
            // MEN, CHUANG, ZHUANGSHIMM or GZ models leaves this loop with nothing to do.
            foreach (var item in zjkczjlx2)
            {
                GetHuifenDictionary( item.Value, huifen11Dictionary, item.Key, CalType.KWQM_KCTZMMSDSB );
            }
        }
    }
}
