/*
 * Works out deductions for the selected models. It first appends the total KCTJX volume and the
 * total GZ volume. It then walks the selection: MEN, CHUANG, ZHUANGSHIMM and GZ go to
 * RuleCalculator, GL volume is totalled in zjkczjlx2, and a wall with QIANGMIANWF neighbours
 * appends both a QM_KC_MBWFQQ and a QM_KC_KCTJXJG amount. Other models are totalled in zjkczjlx3.
 * Afterwards the non-GL zjkczjlx2 entries are bucketed by GetHuifenDictionary, and the GL total is
 * spread over the bucket keys. Each key is appended under QM_INNER_KCTZMMSDSB. The final lines
 * only log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.Utils;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Rules;
using BriraLin.Framework.Log.Html;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// MEF export for IDeductionCalculator under QIANGMIANWF with the key WFBQSC. NonShared gives
    /// each import a new instance.
    /// </summary>
    [ComponentExport( typeof( IDeductionCalculator ), ComponentType.QIANGMIANWF, "WFBQSC" )]
    [PartCreationPolicy( CreationPolicy.NonShared )]
    /// <summary>
    /// 墙面-墙裙
    /// </summary>
    public class QiangMianWfbqscCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
    {
        /// <summary>
        /// huifen11AccumulatArea is a member that this method adds to and never resets.
        /// </summary>
        public override void DedcutCompoent( CalculatorOptions option, InterResult result )
        {
            // An empty selection returns before anything is appended to result.
            if (option.SelectModels.Count<=0)
            {
                return;
            }
            option.Log(HtmlLog.HtmlColor.Green, string.Format("获取到{0}个墙裙",option.SelectModels.Count()));
            //扣除踢脚线体积
            var kcTjxTj = SumVolume( option.SelectModels, ComponentType.KCTJX );
            option.Log(HtmlLog.HtmlColor.Green,string.Format("获取到踢脚线的体积等于{0}",kcTjxTj));
            result.AppendDeduct( CalType.QM_DXWFTJX_TJXTJ, kcTjxTj );

            //计算构造柱、过梁
            var hcz = SumVolume( option.SelectModels, ComponentType.GZ );
            result.AppendDeduct( CalType.QM_MNWF_GZ, hcz );
            option.Log( HtmlLog.HtmlColor.Green, string.Format( "获取到构造柱的体积等于{0}",hcz ) );

            //构件扣除构件类型1 直接扣除内面积  2 记录做法 关联覆地面 乘以厚度 3 当前墙裙未应用的规则体积记录 
            Dictionary<ComponentType, double> zjkczjlx2 = new Dictionary<ComponentType, double>();
            Dictionary<ComponentType, double> zjkczjlx3 = new Dictionary<ComponentType, double>();


            foreach (var item in option.SelectModels)
            {

                switch (item.ComponentType)
                {
                    case ComponentType.MEN:
                        this.RuleCalculator( item, ComponentType.MEN, result, zjkczjlx2, zjkczjlx3, true );
                        break;
                    case ComponentType.CHUANG:
                        this.RuleCalculator( item, ComponentType.CHUANG, result, zjkczjlx2, zjkczjlx3, true );
                        break;
                    case ComponentType.ZHUANGSHIMM:
                        this.RuleCalculator( item, ComponentType.ZHUANGSHIMM, result, zjkczjlx2, zjkczjlx3, true );
                        break;
                    case ComponentType.GZ:
                        this.RuleCalculator( item, ComponentType.GZ, result, zjkczjlx2, zjkczjlx3, true );
                        break;
                    case ComponentType.GL:
                        // GL volume is summed unscaled. For example, 0.2 and 0.3 give 0.5.
                        AddVolume( zjkczjlx2, ComponentType.GL, item.Volume );
                        break;
                    case ComponentType.WALL:
                        //排除外墙
                        var wallInstance = item.GetByType<WallInstance>().Cast<WallInstance>();
                        // A wall without a WallInstance, or with WallType GZQ or GZW, reaches the
                        // break with nothing recorded.
                        if (wallInstance.Any())
                        {
                            var wallType = wallInstance.First().WallType;
                            if (wallType != ComponentType.GZQ && wallType != ComponentType.GZW)
                            {
                                var nearResult = GetNearWalls(item, option.SelectModels, ComponentType.QIANGMIANWF);
                                if (nearResult.Length > 0)
                                {
                                    var emptyWallNeighbours = from m in nearResult
                                                where m.GetFinishComponentType() == (int)ComponentType.KONGQIANGMIANWF
                                                    || m.Name.Contains( "空墙" )
                                                select m;
                                    // A KONGQIANGMIANWF neighbour, or a neighbour whose name
                                    // contains the given text, takes priority. The wall is then
                                    // only recorded by volume, and neither rule amount is
                                    // appended.
                                    if (emptyWallNeighbours.Any())
                                    {
                                        //未做扣除的规则
                                        AddVolume( zjkczjlx3, ComponentType.WALL, item.Volume );
                                        continue;
                                    }
                                    // Height, TiJiaoXianInstance height and thickness are each
                                    // summed per neighbour, and Distinct drops equal per-neighbour
                                    // sums before adding. Two neighbours both 2.8 high give 2.8,
                                    // while 2.8 and 3.0 give 5.8. TiJiaoXianInstance heights count
                                    // only for neighbours whose GetKcTjxComponentType is not 0.
                                    var finishNeighbours = from m in nearResult
                                                where m.GetFinishComponentType() == (int)ComponentType.QIANGMIANWF
                                                select m;
                                    //内部高度
                                    var innerHeight = ( from m in finishNeighbours
                                                        select m.GetByType<QiangMianWfInstance>()
                                                              .Cast<QiangMianWfInstance>()
                                                              .Sum( s => s.InteriorHeight )
                                                      ).Distinct().Sum();

                                    //踢脚线高度
                                    var kcTjx = (from m in finishNeighbours
                                                where m.GetKcTjxComponentType() != 0
                                                select m.GetByType<TiJiaoXianInstance>()
                                                      .Cast<TiJiaoXianInstance>()
                                                      .Sum(s => s.Height))
                                            .Distinct().Sum();


                                    var wallFinishThickness = (from m in finishNeighbours
                                                               select m.GetByType<QiangMianWfInstance>()
                                                                      .Cast<QiangMianWfInstance>()
                                                                      .Sum(s => s.Thickness)).Distinct().Sum();

                                    option.Log(HtmlLog.HtmlColor.Yellow, string.Format("墙体内部高度{0}", innerHeight));
                                    option.Log(HtmlLog.HtmlColor.Yellow, string.Format("踢脚线高度{0}", kcTjx));
                                    option.Log(HtmlLog.HtmlColor.Yellow, string.Format("砖体厚度{0}", wallFinishThickness));


                                    //计算扣除墙面-墙裙规制工程量
                                    result.AppendDeduct(CalType.QM_KC_MBWFQQ,
                                        item.OriginalArea*wallFinishThickness*innerHeight);

                                    option.Log(HtmlLog.HtmlColor.Yellow, string.Format("墙体体积{0}", item.OriginalArea * wallFinishThickness * innerHeight));


                                    // Both amounts start from OriginalArea × Thickness. With an
                                    // area of 10 and a thickness of 0.025, a height of 2.8 gives
                                    // 0.7 under QM_KC_MBWFQQ, and kcTjx 0.12 gives 0.03 under
                                    // QM_KC_KCTJXJG. The QM_KC_MBWFQQ amount does not subtract
                                    // kcTjx.
                                    result.AppendDeduct(CalType.QM_KC_KCTJXJG, item.OriginalArea * wallFinishThickness * kcTjx);
                                }
                                else
                                {
                                    //未做扣除的规则
                                    AddVolume(zjkczjlx3, ComponentType.WALL, item.Volume);
                                    continue;
                                }
                            }
                        }
                        break;
                    default:
                        //未做扣除的规则
                        AddVolume( zjkczjlx3, item.ComponentType, item.Volume );
                        break;
                }
            }

            // This local is first used after the walk. GetHuifenDictionary receives it rather than
            // any member of the same name.
            Dictionary<ComponentType, Dictionary<double, double>> huifen11Dictionary = new Dictionary<ComponentType, Dictionary<double, double>>();
            //2016-03-16 挑砖处理
            Dictionary<double, double> hash = new Dictionary<double, double>();
            // Non-GL entries must be turned into huifen11Dictionary before GL is spread. GL is
            // ordered last here, whatever the order of SelectModels.
            foreach (var item in zjkczjlx2.OrderBy( p => p.Key == ComponentType.GL ))
            {
                var item1 = item;
                // Non-GL values enter hash only through the buckets GetHuifenDictionary builds
                // from them.
                if (item.Key != ComponentType.GL)
                {
                    GetHuifenDictionary( item.Value, huifen11Dictionary, item.Key, CalType.QM_KCTZMMSDSB );
                }
                else
                {
                    // The inner loops run once, so each share is added a single time. One opening
                    // bucket holding two keys gets GL/2 on each key.
                    option.SelectModels.Take( 1 ).ToList().ForEach( s =>
                                                     {
                                                         // hash is keyed across all buckets, so a key in two
                                                         // buckets gets both shares. For example, GL 0.6 over
                                                         // {0.9, 1.2} and {0.9} gives hash[0.9] = 0.9 and
                                                         // hash[1.2] = 0.3. With no buckets, the GL total
                                                         // reaches no key.
                                                         foreach (var bucket in huifen11Dictionary)
                                                         {
                                                             foreach (var entry in bucket.Value)
                                                             {
                                                                 if (hash.ContainsKey( entry.Key ))
                                                                 {
                                                                     hash[entry.Key] += item1.Value / bucket.Value.Count;
                                                                 }
                                                                 else
                                                                 {
                                                                     hash.Add( entry.Key, item1.Value / bucket.Value.Count );
                                                                 }
                                                             }
                                                         }
                                                     } );
                }
            }

            // Each key is appended separately, and its share is added to huifen11AccumulatArea.
            foreach (var item in hash)
            {
                this.huifen11AccumulatArea += item.Value;
                result.AppendDeduct( CalType.QM_INNER_KCTZMMSDSB, item.Key, item.Value );
            }

            // area2 and area3 are the first values the two dictionaries enumerate, or 0 if a
            // dictionary is empty. They are used only in the logs.
            double area2 = 0;
            double area3 = 0;

            foreach (var item in zjkczjlx2)
            {
                area2 = item.Value;
                break;
            }
            foreach (var item in zjkczjlx3)
            {
                area3 = item.Value;
                break;
            }


            option.Log(HtmlLog.HtmlColor.Blue, string.Format("扣减工程量踢脚线体积{0}", kcTjxTj));
            option.Log(HtmlLog.HtmlColor.Blue, string.Format("做法扣除工程量{0}", area3 - area2));
            // A rule key no wall appended to reads 0 from result.Data.
            option.Log(HtmlLog.HtmlColor.Blue, string.Format("规则扣除工程量{0}", result.Data[CalType.QM_KC_MBWFQQ] + result.Data[CalType.QM_KC_KCTJXJG] + result.Data[CalType.QM_DXWFTJX_TJXTJ]));
            option.Log(HtmlLog.HtmlColor.Brown, string.Format("墙面内部构件扣除{0}", this.huifen11AccumulatArea));
            
            // This line only logs. The accumulator may also hold amounts from earlier calls on the
            // same instance.
            option.Log(HtmlLog.HtmlColor.Brown, string.Format("扣减工程量共计{0}", kcTjxTj + (result.Data[CalType.QM_KC_MBWFQQ] + result.Data[CalType.QM_KC_KCTJXJG] + this.huifen11AccumulatArea)));
            option.Log(HtmlLog.HtmlColor.Red, string.Format("扣减墙面实际工程量共计{0}", area3 + kcTjxTj + (result.Data[CalType.QM_KC_MBWFQQ] + result.Data[CalType.QM_KC_KCTJXJG] + this.huifen11AccumulatArea)));
        }

        /// <summary>
        /// Adds volume to the entry for key, starting from 0 because TryGetValue leaves current at
        /// its default when the key is missing. For example, adding 1.5 and then 0.5 to an empty
        /// map leaves 2.0.
        /// </summary>
        private static void AddVolume( Dictionary<ComponentType, double> map, ComponentType key, double volume )
        {
            double current;
            map.TryGetValue( key, out current );
            map[key] = current + volume;
        }
    }
}
