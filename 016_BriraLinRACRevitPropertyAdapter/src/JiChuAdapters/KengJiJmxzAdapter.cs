/*
 * Fills in the road-surface attributes of a KengJi element with the code JMXZ. Three values are
 * read through helpers inherited from JiChuCommonAdapter and written back onto the element under
 * HighwayProperty keys. The base class's SetPublicProperty then supplies the returned
 * TranslateProperty.
 */
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using System.ComponentModel.Composition;
using BriraLin.RvtWrapper.Core.DB;
namespace BriraLin.RAC.RevitPropertyAdapter.JiChuAdapters
{
    /// <summary>
    /// 坑技-进场小路的像方属性适配器
    /// </summary>
    [ComponentExport(typeof(IRevitPropertyAdapter), ComponentType.KengJi, "JMXZ")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class KengJiJmxzAdapter : JiChuCommonAdapter, IRevitPropertyAdapter
    {
        /// <summary>
        /// 获取各个参数值
        /// </summary>
        public TranslateProperty GetComponentProp(IElement f)
        {
            //统计面积
            var statistical_areas = JMXZ_NeiBuSX_TJMJGS(f);
            //路面材料
            var road_material =JMXZ_LianMuBgzBs_LianMuBgz(f);
            //路面厚度
            var road_thickness = JMXZ_LianMuBgzBs_LianMuHD(f);
            // All three helpers run before any write, so none of them sees a value set in this
            // method.
            f.SetParameterValue(HighwayProperty.STATISTICAL_AREAS, statistical_areas);
            f.SetParameterValue(HighwayProperty.ROAD_MATERIAL, road_material);
            f.SetParameterValue(HighwayProperty.ROAD_THICKNESS, road_thickness);
            // This is called last, after the three HighwayProperty keys are on the element.
            return SetPublicProperty(f);
        }
    }
}
