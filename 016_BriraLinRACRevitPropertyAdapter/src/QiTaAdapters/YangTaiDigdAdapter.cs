/*
 * Builds the translated property set for a YANGTAI component of code "DIGD". Unlike its sibling
 * adapters, it computes the thickness and name properties once, before checking for the "序列号"
 * parameter. Elements without that parameter get nine properties. These include the setDigd*
 * height, length and serial entries that the PBG and WT adapters also reuse. Elements that have
 * the parameter get only the thickness.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.RevitPropertyAdapter.QiTaAdapters
{
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.YANGTAI, "DIGD")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class YangTaiDigdAdapter : BasePropAdapter, IRevitPropertyAdapter
    {

        public TranslateProperty GetComponentProp(BriraLin.RvtWrapper.Core.DB.IElement f)
        {
            //(数属性)抹灰座厚度             2(H侧面大小) + (该构件在项目中定义的属性OverAllWidth（数）  - 150（图集参数,不需编辑）/2 + 200（图集参数,不需编辑）
            //(图集设计材料/实际材料)设计材料  //不需要计算，读取原设计材料的属性即可
            //(数属性)设计重量             (盆板长度 × 1000+ 抹灰座厚度)×(盆板高度 × 1000)×3.14×设计材料的（取样密度） # t
            //( 文字属性)搭设指导图编号     SW14F，不需要计算，根据项目配置为准
            //( 构件表名)关联构件表          NULL  # handle
            //(数属性) 最高处长度            1.5, 不需要计算，根据项目配置为准
            //(数属性) 最高处高度            盆板高度+盆板高度高度值
            //(数属性) 序列号                文字拼接
            TranslateProperty prop = null;
            // These two setters are called ahead of the "序列号" check, so both run for every
            // element. The mjzhd result is then shared by both branches, so setDigdMjzhd runs
            // exactly once per call.
            var mjzhd = setDigdMjzhd(f);
            var szmc = setDigzMc(f);
            

            // A null lookup means the parameter is absent, which selects the nine-entry list;
            // otherwise only mjzhd is returned.
            if (f.GetParameters("序列号",false) == null)
            {
                // The precomputed mjzhd and szmc go in first. The remaining setters are evaluated
                // here, in the listed order, only on this branch.
                prop = new TranslateProperty()
                {
                    mjzhd,
                    szmc,
                    setDigdSzcl(f),
                    setDigdSjzl(f),
                    setSpzdzpbh(f),
                    setDigdGlgjb(f), 
                    setDigdZgcy(f), 
                    setDigdZgcg(f),
                    setDigdXlh(f),
                };
            }
            else
            {   //只针对裁减瘦身的盆板构件类型
                prop = new TranslateProperty()
                { 
                   mjzhd,
                };
            }

            return prop;
        }



    }

}
