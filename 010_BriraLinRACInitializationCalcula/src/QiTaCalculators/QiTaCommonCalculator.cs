/*
 * Gives initialization calculators shared geometry lookups on a model instance. Each method reads
 * the component stored under ConstName.YuanZhuQiZhiJian. The face methods go on only when that
 * component is a GeometryInstance whose resolved geometry has at least one face. Results are
 * memoized per InstanceId in this object's dictionaries, so a second call for the same instance
 * returns the stored value without reading the Top, Side, HorizontalFace or Back groupings again,
 * though the geometry is still resolved first. The area lookup also accepts room and area
 * instances and caches whatever it produced, null included; nothing in this class clears the
 * caches.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;



namespace BriraLin.RAC.InitializationCalculators.QiTaCalculators
{
    /// <summary>
    /// 其他装置初值计算器公共类
    /// </summary>
    public class QiTaCommonCalculator : BaseCalculator
    {
        /// <summary>
        /// 用于缓存Up面
        /// </summary>
        readonly Dictionary<int, IList<IFace>> upFaceDict = new Dictionary<int, IList<IFace>>();
        /// <summary>
        /// 用于缓存Side面
        /// </summary>
        readonly Dictionary<int, IList<IFace>> sideFaceDict = new Dictionary<int, IList<IFace>>();
        /// <summary>
        /// 用于缓存HorizontalFace面
        /// </summary>
        readonly Dictionary<int, IList<IFace>> horizontalFaceDict = new Dictionary<int, IList<IFace>>();
        /// <summary>
        /// 用于缓存Back面
        /// </summary>
        readonly Dictionary<int, IFace> behindFaceDict = new Dictionary<int, IFace>();

        /// <summary>
        /// 用于缓存JianZhuMianJi
        /// </summary>
        readonly Dictionary<int, IArea> jianzhumianji_realElement = new Dictionary<int, IArea>();

        /// <summary>
        /// 获资源向上的面集合
        /// </summary>
        public IList<IFace> GetUpFaces(ModelInstance c)
        {
            var zyref = c.getCompoent(ConstName.YuanZhuQiZhiJian);
            // Any other component type falls through to the null return, so callers get null both
            // for non-geometry components and for geometry with a null or empty face list.
            if (zyref.ComponentType == Guids.Property.Component.GeometryInstance)
            {
                var geo = GeometryTool.GetGeometryByInstanceRef(zyref as GeometryInstance);
                if (geo.Face != null && geo.Face.Count != 0)
                {
                    IList<IFace> rst;
                    // The cache is keyed only by InstanceId; once an entry exists, later calls
                    // return that same list object even if the geometry resolved above differs.
                    if (!upFaceDict.TryGetValue(c.InstanceId, out rst))
                    {
                        rst = geo.Top.GetFaces();//默认TOP属性为上
                        upFaceDict[c.InstanceId] = rst;
                    }
                    return rst;
                }
            }
            return null;
        }

        /// <summary>
        /// 获得资源朝向的线长
        /// </summary>
        /// <param name="c"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        public double GetLineL(ModelInstance c, bool e)
        {
            // 0.0 is the result when the component is not a GeometryInstance, or when building the
            // EdgeHelper or reading L throws, since the empty catch blocks fall through to the
            // final return.
            var b = 0.0;
            if (c.getCompoent(ConstName.YuanZhuQiZhiJian).ComponentType == Guids.Property.Component.GeometryInstance)
            {
                // Both values of e run the same steps, so the flag does not change the result.
                if (e)
                {
                    try
                    {
                        var edge = new EdgeHelper(c.getCompoent(ConstName.YuanZhuQiZhiJian) as GeometryInstance);
                        return edge.L;
                    }
                    catch { }

                }
                else
                {
                    try
                    {
                        var edge = new EdgeHelper(c.getCompoent(ConstName.YuanZhuQiZhiJian) as GeometryInstance);
                        return edge.L;
                    }
                    catch { }
                }
            }
            return b;
        }

        /// <summary>
        /// 获取资源朝向的面
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public IList<IFace> GetSideFace(ModelInstance c)
        {
            var zyref = c.getCompoent(ConstName.YuanZhuQiZhiJian);
            if (zyref.ComponentType == Guids.Property.Component.GeometryInstance)
            {
                var geo = GeometryTool.GetGeometryByInstanceRef(zyref as GeometryInstance);
                if (geo.Face != null && geo.Face.Count != 0)
                {
                    IList<IFace> rst = null;
                    // Same per-instance memo as GetUpFaces, filled from the Side grouping instead
                    // of Top.
                    if (!sideFaceDict.TryGetValue(c.InstanceId, out rst))
                    {
                        rst = geo.Side.GetFaces();
                        sideFaceDict[c.InstanceId] = rst;
                    }
                    return rst;
                }
            }
            return null;
        }

        /// <summary>
        /// 获得资源上与背后面平行的面
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public IList<IFace> GetHorizontalFace(ModelInstance c)
        {
            var zyref = c.getCompoent(ConstName.YuanZhuQiZhiJian);
            if (zyref.ComponentType == Guids.Property.Component.GeometryInstance)
            {
                var geo = GeometryTool.GetGeometryByInstanceRef(zyref as GeometryInstance);
                if (geo.Face != null && geo.Face.Count != 0)
                {
                    IList<IFace> rst = null;
                    // Same per-instance memo, filled from the HorizontalFace grouping.
                    if (!horizontalFaceDict.TryGetValue(c.InstanceId, out rst))
                    {
                        rst = geo.HorizontalFace.GetFaces();
                        horizontalFaceDict[c.InstanceId] = rst;
                    }
                    return rst;
                }
            }
            return null;
        }

        /// <summary>
        /// 获得资源向后的面
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public IFace GetBehindFace(ModelInstance c)
        {
            var zyref = c.getCompoent(ConstName.YuanZhuQiZhiJian);
            if (zyref.ComponentType == Guids.Property.Component.GeometryInstance)
            {
                var geo = GeometryTool.GetGeometryByInstanceRef(zyref as GeometryInstance);
                if (geo.Face != null && geo.Face.Count != 0)
                {
                    IFace rst = null;
                    if (!behindFaceDict.TryGetValue(c.InstanceId, out rst))
                    {
                        // First() throws InvalidOperationException when Back yields no faces;
                        // unlike the other face methods, only one face is cached and returned.
                        rst = geo.Back.GetFaces().First();
                        behindFaceDict[c.InstanceId] = rst;
                    }
                    return rst;
                }
            }
            return null;
        }
        /// <summary>
        /// 获取建筑面积Revit内置体量模型
        /// </summary>
        /// <param name="c">实例数据</param>
        /// <returns></returns>
        public IArea GetJianZhuMianJiRevitElement(ModelInstance c)
        {
            var ci = c.getCompoent(ConstName.YuanZhuQiZhiJian);
            IArea t;
            // The cache is consulted before the component type is examined, so after the first
            // call the stored value is returned whatever kind of component the instance holds.
            if (!jianzhumianji_realElement.TryGetValue(c.InstanceId, out t))
            {
                // Room and area instances supply their own Area object directly, and no geometry
                // is resolved for them.
                if (ci.ComponentType == Guids.Property.Component.Autodesk_Revit_DB_RoomInstance)
                {
                    var roomInstance = ci as BriraLin.RvtWrapper.Core.DB.RoomInstance;
                    t = roomInstance.Area;
                }
                else if (ci.ComponentType == Guids.Property.Component.Autodesk_Revit_DB_AreaInstance)
                {
                    var areaInstance = ci as BriraLin.RvtWrapper.Core.DB.AreaInstance;
                    t = areaInstance.Area;
                    jianzhumianji_realElement[c.InstanceId] = t;
                }
                else if (ci.ComponentType == Guids.Property.Component.GeometryInstance)
                {
                    var geo = GeometryTool.GetGeometryByInstanceRef(ci as GeometryInstance);

                    // Faces are kept only when AreaL exceeds 0.02 (AreaL * 1000 > 20): a face with
                    // AreaL 0.015 gives 15 and is dropped, one with 0.03 gives 30 and is kept.
                    var tface = geo.Face.Where(a => (a.Shape.AreaL * 1000 > 20)).ToList();

                    // GeometryArea wraps the filtered list, which is empty if every face falls at
                    // or below the threshold.
                    t = new GeometryArea(tface);
                    jianzhumianji_realElement[c.InstanceId] = t;

                }
                // This runs for every branch, so a component of any other type leaves t at the
                // null default set by TryGetValue and that null is cached; later calls for the
                // same InstanceId find the entry and return null without checking again.
                jianzhumianji_realElement[c.InstanceId] = t;
            }
            return t;
        }
    }
}
