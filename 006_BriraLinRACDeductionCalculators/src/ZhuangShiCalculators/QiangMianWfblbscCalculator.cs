/*
 * Works out deductions for the selected models. GetDeductComponents logs each WALL model's
 * creation details and returns the models to deduct. DedcutCompoent then walks the selection once:
 * MEN, CHUANG, ZHUANGSHIMM and GZ go to RuleCalculator; GL volumes are scaled into zjkczjlx2; a
 * wall with QIANGMIANWF neighbours appends a QM_KC_MBWFQQ volume; other models are totalled in
 * zjkczjlx3. Next, the non-GL entries of zjkczjlx2 are bucketed by GetHuifenDictionary, and the GL
 * total is spread over the bucket keys in hash. Each hash entry is appended under
 * QM_INNER_KCTZMMSDSB and added to huifen11AccumulatArea.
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
   /// MEF export for IDeductionCalculator under QIANGMIANWF with the key WFBLBSC. NonShared gives
   /// every import its own instance.
   /// </summary>
   [ComponentExport(typeof(IDeductionCalculator), ComponentType.QIANGMIANWF, "WFBLBSC")]
   [PartCreationPolicy(CreationPolicy.NonShared)]
   /// <summary>
   /// 墙面-墙裙
   /// </summary>
   public class QiangMianWfblbscCalculator : BaseZhuangShiDeductionCalculator, IDeductionCalculator
   {

       /// <summary>
       /// The log pass covers every WALL model, including walls the filter below drops.
       /// </summary>
       public override IList<ModelInstance> GetDeductComponents( CalculatorOptions option )
       {
           //获取存在墙面的图元
           var walls = (from m in option.SelectModels
                      where m.ComponentType == ComponentType.WALL
                      select m ).ToList();

           walls.ForEach(s =>
               {
                   option.Log(HtmlLog.HtmlColor.Green, string.Format("获取到的墙体构件 名称{0} 类型{1}  创建处{2}",s.Name,s.ComponentType,s.CreatedBy_App));
                   option.Log(HtmlLog.HtmlColor.Green, string.Format("上导入的条数{0}",s.CreatedBy_Op.Count));
                   foreach (var item in s.CreatedBy_Op)
                   {
                       option.Log(HtmlLog.HtmlColor.Green, string.Format("分支返回值{0} 名称{1}  ",item.Value,item.Key.Name));
                       // This line sits inside the CreatedBy_Op loop. The wall's finish type is
                       // therefore logged once per entry, and not at all when CreatedBy_Op is
                       // empty.
                       option.Log( HtmlLog.HtmlColor.Green, string.Format( "确认GetFinishComponentType返回值等于{0}", (ComponentType)s.GetFinishComponentType() ) );
                   }
               });
           
           // && binds before ||. A model for which HasFinishByFinishLayer holds is returned
           // whatever its ComponentType, while HasFinishByWall is tested only for WALL models.
           return (from m in option.SelectModels
                   where m.ComponentType == ComponentType.WALL && WallPropertyHelps.HasFinishByWall(m)
                           || WallPropertyHelps.HasFinishByFinishLayer(m)
                   select m).ToList();
         
       }

       /// <summary>
       /// huifen11AccumulatArea is an instance member that this method adds to and never resets, so
       /// repeated calls on one instance keep growing it.
       /// </summary>
       public override void DedcutCompoent(CalculatorOptions option, Core.DB.Property.InterResult result)
       {

           // Empty input returns before anything is appended to result.
           if (option.SelectModels.Count <= 0)
           {
               return;
           }


           option.Log(HtmlLog.HtmlColor.Green, string.Format("获取到构件个数{0}",option.SelectModels.Count));
           
           //构件扣除构件类型1 直接扣除内面积  2 记录做法 关联覆地面 乘以厚度 3 当前墙裙未应用的规则体积记录 
           Dictionary<ComponentType, double> zjkczjlx2 = new Dictionary<ComponentType, double>();
           Dictionary<ComponentType, double> zjkczjlx3 = new Dictionary<ComponentType, double>();

           // This local hides any member of the same name. GetHuifenDictionary below therefore
           // fills a dictionary created fresh on each call, and the GL step reads from that same
           // dictionary.
           Dictionary<ComponentType, Dictionary<double, double>> huifen11Dictionary =
               new Dictionary<ComponentType, Dictionary<double, double>>();
           //2016-03-16 挑砖处理
           Dictionary<double, double> hash = new Dictionary<double, double>();
           // hash1 is keyed by a formatted string. Two models with the same name, volume and type
           // share one key and appear once in the closing log.
           Dictionary<string, double> hash1 = new Dictionary<string, double>();

           foreach (var item in option.SelectModels)
           {

               hash1[string.Format("扣除构件{0},体积值{1},族类型{2}",item.Name,item.Volume,(ComponentType)item.ComponentType)] = item.Volume;
               switch (item.ComponentType)
               {
                   case ComponentType.MEN:
                       this.RuleCalculator(item, ComponentType.MEN, result, zjkczjlx2, zjkczjlx3, true);
                       break;
                   case ComponentType.CHUANG:
                       this.RuleCalculator(item, ComponentType.CHUANG, result, zjkczjlx2, zjkczjlx3, true);
                       break;
                   case ComponentType.ZHUANGSHIMM:
                       this.RuleCalculator(item, ComponentType.ZHUANGSHIMM, result, zjkczjlx2, zjkczjlx3, true);
                       break;
                   case ComponentType.GZ:
                       this.RuleCalculator(item, ComponentType.GZ, result, zjkczjlx2, zjkczjlx3, true);
                       break;
                   case ComponentType.GL:
                       // Each GL volume is multiplied by 3.14 and summed. For example, volumes 0.2
                       // and 0.3 give 0.628 + 0.942 = 1.57.
                       zjkczjlx2[ComponentType.GL] = (zjkczjlx2.ContainsKey(ComponentType.GL) ? zjkczjlx2[ComponentType.GL] : 0) + item.Volume*3.14;
                       break;
                   case ComponentType.WALL:
                       //排除外墙
                       var wallInstance = item.GetByType<WallInstance>().Cast<WallInstance>();
                       option.Log(HtmlLog.HtmlColor.Green, string.Format("墙类型构件 墙体长度{0} 墙体厚度{1} 墙体高度 {2}", item.Length,item.Thickness,item.Height));
                       // Any of these cases reaches the break with nothing recorded in either
                       // dictionary or in result: no WallInstance, a WallType of GZQ or GZW, or a
                       // LocationID containing the given text.
                       if (wallInstance.Any())
                       {
                           var wallType = wallInstance.First().WallType;
                           if (wallType != ComponentType.GZQ && wallType != ComponentType.GZW && item.LocationID.Contains("墙内填充墙") == false)
                           {
                               var nearResult = GetNearWalls(item, option.SelectModels, ComponentType.QIANGMIANWF);

                               // When GetNearWalls returns no neighbours, the wall is only
                               // recorded by volume in zjkczjlx3.
                               if (nearResult.Length > 0)
                               {
                                   var emptyWallNeighbours = from m in nearResult
                                               where m.GetFinishComponentType() == (int)ComponentType.KONGQIANGMIANWF
                                                   || m.Name.Contains("空墙")
                                               select m;
                                   // A KONGQIANGMIANWF neighbour, or a neighbour whose name
                                   // contains the given text, takes priority over QIANGMIANWF
                                   // neighbours. The wall then only adds its volume and no
                                   // QM_KC_MBWFQQ deduction is made.
                                   if (emptyWallNeighbours.Any())
                                   {
                                       zjkczjlx3[ComponentType.WALL] = (zjkczjlx3.ContainsKey(ComponentType.WALL) ? zjkczjlx3[ComponentType.WALL] : 0) + item.Volume;
                                       continue;
                                   }
                                   // Each neighbour contributes the sum of its QiangMianWfInstance
                                   // heights, and Distinct then drops equal sums before adding.
                                   // Two neighbours both 2.8 high give 2.8, while 2.8 and 3.0 give
                                   // 5.8.
                                   var finishNeighbours = from m in nearResult
                                               where m.GetFinishComponentType() == (int)ComponentType.QIANGMIANWF
                                               select m;
                                   //内部高度
                                   var innerHeight = (from m in finishNeighbours
                                                      select m.GetByType<QiangMianWfInstance>()
                                                           .Cast<QiangMianWfInstance>()
                                                           .Sum(s => s.InteriorHeight)
                                                     ).Distinct().Sum();

                                   //不考虑踢脚线高度
                                   var kcTjx = 0;


                                   // The thickness is combined the same way from ThicknessLayer1 +
                                   // ThicknessLayer2. For example, layers of 0.02 and 0.01 give
                                   // 0.03 per neighbour.
                                   var wallFinishThickness = (from m in finishNeighbours
                                                              select m.GetByType<QiangMianWfInstance>()
                                                           .Cast<QiangMianWfInstance>()
                                                           .Sum(s => s.ThicknessLayer1 + s.ThicknessLayer2)
                                       ).Distinct().Sum();

                                   option.Log(HtmlLog.HtmlColor.Yellow, string.Format("墙体内部高度{0}", innerHeight));
                                   option.Log(HtmlLog.HtmlColor.Yellow, string.Format("踢脚线高度{0}", kcTjx));
                                   option.Log(HtmlLog.HtmlColor.Yellow, string.Format("砖体厚度{0}", wallFinishThickness));


                                   // With kcTjx fixed at 0, the amount is OriginalArea × thickness
                                   // × height. For example, 10 × 0.03 × 2.8 = 0.84 under
                                   // QM_KC_MBWFQQ, appended once for each qualifying wall.
                                   result.AppendDeduct(
                                       CalType.QM_KC_MBWFQQ,
                                       item.OriginalArea * (wallFinishThickness - kcTjx) * innerHeight);

                                   option.Log(HtmlLog.HtmlColor.Yellow, string.Format("墙体体积{0}", item.OriginalArea * (wallFinishThickness - kcTjx) * innerHeight));

                                   
                               }
                               else
                               {
                                   //未做扣除的规则
                                   zjkczjlx3[ComponentType.WALL] = (zjkczjlx3.ContainsKey(ComponentType.WALL) ? zjkczjlx3[ComponentType.WALL] : 0) + item.Volume;
                                   continue;
                               }
                           }
                       }
                       break;
                   default:
                       //未做扣除的规则
                       zjkczjlx3[item.ComponentType] = (zjkczjlx3.ContainsKey(item.ComponentType) ? zjkczjlx3[item.ComponentType] : 0) + item.Volume;
                       break;
               }
           }
           //2016-03-16 挑砖处理

           // GL goes last, so it is spread over the shares of the other entries whatever the order of SelectModels.
           foreach (var item in zjkczjlx2.OrderBy(p => p.Key == ComponentType.GL))
           {
               var item1 = item;
               // This line only logs; the division changes no stored value.
               option.Log(HtmlLog.HtmlColor.Green, string.Format("1#2011n扣除构件列表 构件类型{0} 施工面宽度{1} 面积值{2} ",(ComponentType)item.Key,item.Value/0.44,item.Value));
               // Non-GL values pass only to GetHuifenDictionary. They reach hash solely as the
               // keys of the buckets it builds.
               if (item.Key != ComponentType.GL)
               { GetHuifenDictionary(item.Value, huifen11Dictionary, item.Key, CalType.QM_KCTZMMSDSB); }
               else
               {
                   // Each share is added once. For example, a bucket with 2 keys gives GL/2 on
                   // each key.
                   {
                       // hash is keyed across all buckets, so a key found in two buckets collects
                       // both shares. For example, GL 0.6 over a MEN bucket {0.9, 1.2} and a
                       // CHUANG bucket {0.9} gives hash[0.9] = 0.3 + 0.6 = 0.9 and hash[1.2] =
                       // 0.3. With no buckets, the GL total reaches no key.
                       foreach (var bucket in huifen11Dictionary)
                       {
                           foreach (var entry in bucket.Value)
                           {
                               if ( hash.ContainsKey( entry.Key ) )
                               {
                                   hash[entry.Key] += item1.Value / bucket.Value.Count;
                               }
                               else
                               {
                                   hash.Add( entry.Key, item1.Value / bucket.Value.Count );
                               }
                           }
                       }
                   }
               }
           }
                   
           // Only the spread GL shares are appended here, each under its bucket key, and their sum
           // is added to huifen11AccumulatArea.
           foreach (var item in hash)
           {
               this.huifen11AccumulatArea += item.Value;
               result.AppendDeduct( CalType.QM_INNER_KCTZMMSDSB, item.Key, item.Value );
           }
              
           // area2 and area3 take the first value each dictionary enumerates, or 0 when the
           // dictionary is empty. They feed only the logs below.
           double area2 =0;
           double area3 = 0;
               
               foreach (var item in zjkczjlx2)
               {
                   area2 = item.Value;
                   break;
               }
               foreach (var item in zjkczjlx3)
               {
                   area3=item.Value;
                   break;
               }
               
               
               option.Log(HtmlLog.HtmlColor.Blue, string.Format("扣减工程量踢脚线体积{0}", 0));
               option.Log(HtmlLog.HtmlColor.Blue, string.Format("做法扣除工程量{0}", area3 - area2));
               // This reads QM_KC_KCTJXJG, which this method never appends: it reads 0 unless set
               // before.
               option.Log(HtmlLog.HtmlColor.Blue, string.Format("规则扣除工程量{0}", result.Data[CalType.QM_KC_MBWFQQ] + result.Data[CalType.QM_KC_KCTJXJG] + 0));
               option.Log(HtmlLog.HtmlColor.Brown, string.Format("1#2011N墙面内部构件扣除{0}", this.huifen11AccumulatArea));
               foreach (var item in hash1)
               {
                   option.Log(HtmlLog.HtmlColor.Brown, string.Format("扣减构件名称{0}",item.Key));
               }
           
               // This line only logs. The accumulator it adds may include amounts from earlier
               // calls on this instance.
               option.Log(HtmlLog.HtmlColor.Brown, string.Format("扣减工程量共计{0}", (area3 - area2) + (result.Data[CalType.QM_KC_MBWFQQ] + result.Data[CalType.QM_KC_KCTJXJG] + this.huifen11AccumulatArea)));
               option.Log(HtmlLog.HtmlColor.Red, string.Format("扣减墙面实际工程量共计{0}", area3 * 2 + (result.Data[CalType.QM_KC_MBWFQQ] + result.Data[CalType.QM_KC_KCTJXJG] + this.huifen11AccumulatArea)));
               

           
       }
    }
}
