/*
 * Builds fixed modeling data once, in the static constructor: a list of shapes and a map from
 * ZhuangJiType to parameter lists. The exported service is shared, and its methods hand out these
 * same static lists rather than copies. Parameter lookups work only for the TYPE_MTJ component
 * type and always resolve to the ZiJiGui list.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Types;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.DB.Component.Common;
using BriraLin.RAC.UserInterfaces.UI.PipingRangeAlarm.Models;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.Presentation.Context;
using BriraLin.RAC.UserInterfaces.ServiceProxy;
using BriraLin.RAC.Core.DB.Component;

namespace BriraLin.RAC.UserInterfaces.UI.TableCalculate.Models
{
    /// 备注：不要想着过滤某个建模属性（因为修改系统之后，每个图元必须实现大量的建模属性参数才行）
    /// 

    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(ITableCalculateDataService))]
    public class TableCalculateDataService : ITableCalculateDataService
    {
        /// <summary>
        /// This list is shared by every caller of GetComponentJmxzList, so any change a caller
        /// makes to it shows in later results.
        /// </summary>
        private static IList<ComponentJmxz> componentJmxzs;
        private static IDictionary<ZhuangJiType, IList<ComponentParameter>> componentParameterListMap;


        /// <summary>
        /// The component type is not checked, so every type gets the same single-shape list.
        /// </summary>
        public IList<ComponentJmxz> GetComponentJmxzList(ComponentType ComponentType)
        {
            return componentJmxzs;
        }


        /// <summary>
        /// 根据建模形状获取属性列表
        /// </summary>
        public IList<ComponentParameter> GetParametersByJmxz(ComponentType ComponentType, ComponentJmxz jmxz)
        {
            // For any type other than TYPE_MTJ this stays null, so callers must handle a null
            // result.
            IList<ComponentParameter> parametersList = null;

            if (ComponentType == ComponentType.TYPE_MTJ)
            {
                parametersList = GetParameterListByZhuangJiType(jmxz);
            }
            return parametersList;
        }


        /// <summary>
        /// 获取装机架参数列表
        /// </summary>
        private IList<ComponentParameter> GetParameterListByZhuangJiType(ComponentJmxz jmxz)
        {
            // The jmxz argument is ignored; the only shape offered is the sub-rack, so the
            // ZiJiGui list is returned.
            IList<ComponentParameter> parameters = componentParameterListMap[ZhuangJiType.ZiJiGui];

            return parameters;
        }



        #region 加载建模属性值
        /// <summary>
        /// This runs once, before the first use of the class, and loads the shape list before the
        /// parameter map.
        /// </summary>
        static TableCalculateDataService()
        {
            TableCalculateDataService.componentJmxzs = LoadJmxzList();
            TableCalculateDataService.componentParameterListMap = LoadComponentParameterList();
        }

        /// <summary>
        /// 构件建模属性静态绑定
        /// </summary>
        private static IList<ComponentJmxz> LoadJmxzList()
        {
            // Only one shape is offered, with the code "ZiJiGui", which matches the ZhuangJiType
            // key that GetParameterListByZhuangJiType reads.
            IList<ComponentJmxz> list = new List<ComponentJmxz>()
            { 
                new ComponentJmxz("子机架","ZiJiGui"),
            };
            return list;
        }

        /// <summary>
        /// 构件参数静态绑定
        /// </summary>
        private static IDictionary<ZhuangJiType, IList<ComponentParameter>> LoadComponentParameterList()
        {
            var map = new Dictionary<ZhuangJiType, IList<ComponentParameter>>();
            // The field is set before the helpers run because they add to the static field, not to
            // this local map; without this line they would hit a null field. The static
            // constructor later assigns the same map again.
            componentParameterListMap = map;

            map.Add(ZhuangJiType.JiaoGouLong, CalculateCommon.GetComponentParameterList(0, 0));

            // Dictionary.Add throws on a duplicate key, so each ZhuangJiType must be loaded by
            // exactly one of these helpers.
            LoadZhuangJiJiaParameterList();
            LoadZiJiGuiParameterList();
            LoadKongHeParameterList();

            return map;
        }


        private static void LoadZhuangJiJiaParameterList()
        {
            componentParameterListMap.Add(ZhuangJiType.ZhuangJiJia, CalculateCommon.GetComponentParameterList(6, 0));
        }

        private static void LoadZiJiGuiParameterList()
        {
            // The list has seven entries in a fixed order, with string defaults such as a length
            // of "1200" and a width of "300".
            IList<ComponentParameter> parameterList = new List<ComponentParameter>()
            {
            new ComponentParameter("长宽方向","CaptionType","长水平,宽垂直",UnitsCode.Direction),
            new ComponentParameter("长度","Length","1200",UnitsCode.Length),
            new ComponentParameter("宽度","Width","300",UnitsCode.Length),
            new ComponentParameter("插接方向","ChaJieDirection","角钢平面外侧",UnitsCode.Direction),
            
            new ComponentParameter("立杆数量","LiGanCount","2",""),
            new ComponentParameter("期初纵向安全距离","InitialTransverseSafeDis","0",UnitsCode.Length),
            new ComponentParameter("期初横向安全距离","InitialLongitudinalSafeDis","0",UnitsCode.Length),
            };

            componentParameterListMap.Add(ZhuangJiType.ZiJiGui, parameterList);
        }

        private static void LoadKongHeParameterList()
        {
            componentParameterListMap.Add(ZhuangJiType.KongHe, CalculateCommon.GetComponentParameterList(5, 0));
        }
        #endregion
    }
}
