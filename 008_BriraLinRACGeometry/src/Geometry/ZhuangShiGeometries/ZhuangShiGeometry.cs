/*
 * Builds decoration analysis data for one model component and supplies a curve comparer for
 * dictionary keys. ZhuangShiGeometry creates one ZhuangShiAnalysisPart per analysis component in
 * the component manager. CreateSelectFaces gathers each part's select faces and groups parts'
 * deduction instances, keyed by the id of a group's first deduction instance, building linkable
 * part collections from projected curve loops. SetAnalysisPartProperty copies model-level area and
 * line properties onto parts and groups, so the group list must exist first. GetSideJudgSolid
 * caches bottom judge solids by thickness and deduction flag, and
 * GetAnalysisPartByDeductionInstance maps a deduction instance back to the part whose face holds
 * its opening.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry.Geometry;
using BriraLin.RAC.Geometry.Geometry.ZhuangShiGeometries;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core;
using BriraLin.RAC.Geometry.Core.ZhuangShiGeometries;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Geometry.Geometry.ZhuangShiGeometries
{
    //20150922 暂时作 用于  单构件装饰

    public class DictionaryKeyCompare : IEqualityComparer<ICurve>
    {
        /// <summary>
        /// Returns true only when both curves are non-null, IsSameAs holds and the first curve is
        /// valid, so two matching invalid curves compare unequal and never share a dictionary key.
        /// </summary>
        public bool Equals(ICurve c, ICurve d)
        {            
            // 由下面 的 判断得到当前的 曲线 给 dictionary 添加一个Key<Curve,Element>
            if (null != c && null != d)
            {
                // 通过曲线的判断是否相等
                if (c.IsSameAs(d))
                {
                    // 当曲线是有效的
                    if (c.IsCurveValid())
                    {
                        return true;
                    }                               
                }
            }
            return false;
        }

        /// <summary>
        /// Hashes the string form of the normalized point at length 0 from the curve start; a null
        /// curve hashes to 0.
        /// </summary>
        public int GetHashCode(ICurve c)
        {
            // 如果 有曲线数据的 情况下
            if (null != c)
            {
                // Both temporary points are disposed by the using blocks once the hash string has
                // been taken.
                using (IXYZ p = c.EvaluateByLengthFromStart(0))                                   
                using (IXYZ q = p.normalizeAndSet())
                {
                    // 单位化曲线的原点在哪里 
                    // 给曲线做一个Hash 的方法
                    return q.ToString().GetHashCode();                    
                }
            }
            return 0;
          
        }
    }
    
    /// <summary>
    /// 装饰专业分析部件
    /// </summary>
    internal class ZhuangShiGeometry : BaseGeometry, IZhuangShiLineGeometry
    {       
        #region filed

        //装饰分析部件 ，在BaseGeometry 之外新建提供专业分析服务
        // 属性当前实体模型的装饰基层分析数据
        private IList<ZhuangShiAnalysisPart> _zhuangShiAnalysisParts;   // 装饰基层分析数据
        // 没有考虑到偏移距离的 提取的扣减实体信息  临存面用到此信息 通过此信息与非边界信息运算得到
        // 当前模型所有扣减构件的信息 属性当前模型装饰基层分析数据
        private IList<AnalysisPartWithDeductionInstance> _analysisPartWithDeductionInstances;
        private IList<IFace> _sideFaces;

        // 块内排序结果缓存，对块内置换时，需记得清除。
        private readonly IDictionary<double, IDictionary<bool, ISolid>> _zhuangshiBottomJudgeSolidSortResultCache = new Dictionary<double, IDictionary<bool, ISolid>>();

        #endregion  filed

        #region method

        /// <summary>
        /// Replaces the part list with a freshly built one; the bottom judge solid cache and the
        /// deduction groups are left as they were, so solids cached earlier stay keyed to the
        /// previous parts.
        /// </summary>
        public override void AnalysisGeometryItself()
        {
            ZhuangShiAnalysisParts = GetZhuangShiAnalysisPart(ModelComponentManager);
        }

        /// <summary>
        /// Must run before CreateSelectFaces or SetAnalysisPartProperty, which both enumerate
        /// AnalysisPartWithDeductionInstances without a null check.
        /// </summary>
        private void InitAnalysisPartWithDeductionInstances()
        {
           
            AnalysisPartWithDeductionInstances = new List<AnalysisPartWithDeductionInstance>();
        }

        // 通过Dictionary 的方法来节省性能 
        // key 相同 则认为 2条直线是相同的  获取分析部件的 属性一些 方法
        private double GetAnalysisPartArea(ComponentProperty c)
        {
            // AreaProperty yields its area, LineProperty its length, and anything else, including
            // null (where "is" is false), yields 0.
            if (c is AreaProperty)
            {
                return ((AreaProperty)c).Area;
            }

            if (c is LineProperty)
            {
                return ((LineProperty)c).Length;
            }

            return 0;
        }

        /// <summary>
        /// 设置分析部件的属性
        /// </summary>
        private void SetAnalysisPartProperty()
        {
            // Either property may be absent from the manager; that kind is then skipped for every
            // part and group.
            var areaProperty = ModelComponentManager.GetProperty<AreaProperty>();
            var lineProperty = ModelComponentManager.GetProperty<LineProperty>();

            //可以通过初始属性设置到分析构件中构件的属性。
            if (areaProperty != null)
            {
                foreach (var part in ZhuangShiAnalysisParts)
                {
                    // Each part gets its own new AreaProperty filled from a clone of the
                    // model-level one.
                    part.SetProperty(new AreaProperty().SetValue<AreaProperty>(areaProperty.Clone(), areaProperty));
                }
            }

            if (lineProperty != null)
            {
                foreach (var part in ZhuangShiAnalysisParts)
                {
                    // Only the Length of the cloned line property is carried over into the new
                    // instance.
                    part.SetProperty(new LineProperty { Length = ((LineProperty)(lineProperty.Clone())).Length });
                }
            }

            if (areaProperty != null)
            {
                // The same copying is repeated for the deduction groups.
                foreach (var analysisPartWithDeductionInstance in AnalysisPartWithDeductionInstances)
                {
                    analysisPartWithDeductionInstance.SetProperty(new AreaProperty().SetValue<AreaProperty>(areaProperty.Clone(), areaProperty));
                }
            }

            if (lineProperty != null)
            {
                foreach (var analysisPartWithDeductionInstance in AnalysisPartWithDeductionInstances)
                {
                    analysisPartWithDeductionInstance.SetProperty(new LineProperty { Length = ((LineProperty)(lineProperty.Clone())).Length });
                }
            }
        }         
        
        /// <summary>
        /// 创建临时临存面
        /// </summary>
        private void CreateSelectFaces()
        {
            // 如果没有 分析的构件信息 拿到分析的构件信息

            if (null == this.ZhuangShiAnalysisParts || this.ZhuangShiAnalysisParts.Count == 0)
            {
                // Parts are built lazily when the list is null or empty, so a later empty result
                // leaves nothing to process below.
                this.ZhuangShiAnalysisParts = this.GetZhuangShiAnalysisPart(this.ModelComponentManager);
            }

            // 目前这只是顶棚怎样会出现 分析构件为空的情况呢
            // 顶棚基层根据当前所有的构件的空间量体做切割， 找出符合 条的面，在相对于面偏移一定的距离  

            if (null != ZhuangShiAnalysisParts && ZhuangShiAnalysisParts.Count > 0)
            {
                // 获取当前的所面 [一个量体有多个面]
                var faceLib = new List<IFace>();

                // 针对每个分析构件来获取当前量体的所在的选择面  [分析构件是 有多少个量体 组成的]
                foreach (var part in ZhuangShiAnalysisParts)
                {
                    // 获取每个分析构件所满足的临存面
                    var analysisPartSelectFace = part.GetSelectFaces();

                    // Parts without select faces are skipped whole, their deduction instances
                    // included. faceLib collects the faces of every part, and after the loop the
                    // full list, with the PipeDistanceToBorder property, is set on the first part
                    // only.
                    if (analysisPartSelectFace.Count() == 0)
                    {
                        continue;
                    }

                    //获取当前为分析构件的临存面
                    faceLib.AddRange(analysisPartSelectFace);

                    // Parts with faces but no deduction instance contribute faces only.
                    var analysisPartDeductionInstances = part.GetDeductionInstance();

                    //判断扣减构件只在此部件的量范围中  当前获取的扣减构件是只有当前部件中的

                    if (analysisPartDeductionInstances.Count() == 0)
                    {
                        continue;
                    }

                    // Matching uses only the first deduction instance of the part against the
                    // first instance of each group, so a group's key is the instance that created
                    // it.
                    var analysisPartWithDeductionInstance = AnalysisPartWithDeductionInstances.FirstOrDefault(analysisPartWithDeductionInstance1 => analysisPartWithDeductionInstance1.DeductionInstances.First().component.Id == analysisPartDeductionInstances.First().Id);//查找分析部件

                    if (analysisPartWithDeductionInstance == null)
                    {
                        // A new group always receives its first instance at once, so First() in
                        // later searches does not meet an empty group.
                        analysisPartWithDeductionInstance = new AnalysisPartWithDeductionInstance();
                        AnalysisPartWithDeductionInstances.Add(analysisPartWithDeductionInstance);

                        // 原来 只是考虑一个扣减构件的 添加到集合中的当前构件
                        analysisPartWithDeductionInstance.AddDeductionInstance(analysisPartDeductionInstances.First());

                        //获取实体的投影轮廓曲线
                        var curveLoops = part.GetProjectCurve(analysisPartDeductionInstances.First());

                        // When no curve loops come back, LinkablePartCollection stays null and
                        // GetAnalysisPartByDeductionInstance returns an empty list for this
                        // instance.
                        if (null != curveLoops)
                        {
                            // The projected loops are joined with Connectable set and
                            // AvailDistance 10, passed as given.
                            var params1 = new PolyLinesLinkablePartParams();
                            params1.CurveLoops = curveLoops;
                            params1.Connectable = true;
                            params1.AvailDistance = 10;
                            analysisPartWithDeductionInstance.LinkablePartCollection = new PolyLinesLinkablePartParams().Create(params1);
                        }
                    }
                    else
                    {
                        // AddDeductionInstance reports success; a false result only triggers the
                        // assertion in debug builds and the loop continues.
                        bool v = analysisPartWithDeductionInstance.AddDeductionInstance(analysisPartDeductionInstances.First());
                        if (!v)
                        {
                            System.Diagnostics.Debug.Assert(v);
                        }
                    }
                }

                // 设置当前构件的 临存面 (定义属性 有当前选择面)
                _zhuangShiAnalysisParts.First().SetSelectedFaces(faceLib, this.ModelComponentManager.GetProperty<PipeDistanceToBorder>());
            }
        }

        // 获取分析部件 ， 传进来的是一个 构件管理器
        private IList<ZhuangShiAnalysisPart> GetZhuangShiAnalysisPart(IModelComponentManager c)
        {
            // 当前的量体信息在构件管理器中 
            // 分析构件 已经获取得到了分析构件 就是在算量那边的 分析构件记载的详细信息
            // 通过投影曲线生成两个 面然 做 交运算
            // 将当前获取的 分析 构件设置为装饰分析部件
            var analysisComponents = c.GetComponentsByInterface<IAnalysisComponent>();

            // Inside comes from an "as" cast, so it is null for components that do not implement
            // IInside.
            var parts = analysisComponents.Select(analysisComponent => new ZhuangShiAnalysisPart {Inside = analysisComponent as IInside}).ToList();

            return parts;
        }

        #endregion method

        #region ZhuangshiDerived
        // 当前的多构件装饰/单构件装饰材料所用的分析部件

        //装饰分析部件 ，在BaseGeometry 之外新建提供专业分析服务

        public IList<ZhuangShiAnalysisPart> ZhuangShiAnalysisParts
        {
            get
            {
                return _zhuangShiAnalysisParts;
            }
            private set
            {
                _zhuangShiAnalysisParts = value;
            }
        }

        // 当前模型所有扣减构件的信息
        // 属性当前模型装饰基层分析数据

        public IList<AnalysisPartWithDeductionInstance> AnalysisPartWithDeductionInstances
        {
            get
            {
                return _analysisPartWithDeductionInstances;
            }
            set
            {
                _analysisPartWithDeductionInstances = value;
            }
        }

        // 属性当前模型装饰基层分析数据
        public IList<IFace> SideFaces
        {
            get
            {
                return _sideFaces;
            }
            private set
            {
                _sideFaces = value;
            }
        }
       
        #endregion

        // 获取当前 用来判断当前位置的位置       
        public ISolid GetSideJudgSolid(double thickness, bool includeDeduction = false)
        {
            // Holds either the one cached solid or every part's judge solids, and only the first
            // entry is returned.
            List<ISolid> result = new List<ISolid>();

            // 缓存提高 性能
            bool findCache = false;

            if (_zhuangshiBottomJudgeSolidSortResultCache != null)
            {
                IDictionary<bool,  ISolid> thicknessDico;
                // The outer key is the exact double, so thicknesses such as 0.1+0.2 and 0.3 land
                // in different cache entries.
                if (_zhuangshiBottomJudgeSolidSortResultCache.TryGetValue(thickness, out thicknessDico))
                {
                    if (null != thicknessDico)
                    {
                        ISolid solid;
                        if (thicknessDico.TryGetValue(includeDeduction, out solid))
                        {
                            // 查找当前厚度的 落地实体 数据
                            if ( null != solid && solid.IsSolidValid())
                            {
                                findCache = true;
                                result.Add(solid);
                            }
                        }
                    }
                }
            }

            if (!findCache)
            {
                // Collects the bottom judge solids of every part for this thickness and flag.
                foreach (var zhuangShiAnalysisPart in ZhuangShiAnalysisParts)
                {
                    result.AddRange(zhuangShiAnalysisPart.GetGeomBottomJudegSolids(thickness, includeDeduction));
                }

                // No solid from any part means the reference floor solid is missing, reported with
                // this geometry's id.
                if (result.Count == 0)
                {
                    throw new CalculateGeometryException("构造参该构件时，参照构件落地实体为空.") {Resource = this.GetId};
                }
            }

            // Stores the returned solid under the two keys, e.g. thickness 20 with
            // includeDeduction true goes to cache[20][true]; a cache hit rewrites the same solid.
            if (_zhuangshiBottomJudgeSolidSortResultCache != null)
            {
                IDictionary<bool, ISolid> thicknessCache;
                if (!_zhuangshiBottomJudgeSolidSortResultCache.TryGetValue(thickness, out thicknessCache) || null == thicknessCache)
                {
                    thicknessCache = new Dictionary<bool, ISolid>();
                    _zhuangshiBottomJudgeSolidSortResultCache[thickness] = thicknessCache;
                }
                thicknessCache[includeDeduction] = result[0];
            }
            return result[0];
        }      

        /// <summary>
        /// Always returns a list of zero or one part.
        /// </summary>
        public IList<ZhuangShiAnalysisPart> GetAnalysisPartByDeductionInstance(ModelInstance instance)
        {
            // 当前获取的分析构件
            var analysisPartWithDeductionInstance =
                     AnalysisPartWithDeductionInstances.FirstOrDefault(
                         analysisPartWithDeductionInstance1 =>
                         analysisPartWithDeductionInstance1.DeductionInstances.First().component.Id == instance.Id);//查找分析部件
                       
            // No group starting with this instance, or a group without linkable parts, gives an
            // empty list.
            if (null == analysisPartWithDeductionInstance || null == analysisPartWithDeductionInstance.LinkablePartCollection)
            {
                return new List<ZhuangShiAnalysisPart>();
            }

            // 从 分析构件中 添加 过滤到  满足条件的 构件组
            var linkablePart = analysisPartWithDeductionInstance.LinkablePartCollection.Where(linkablePart2 => ((analysisPartWithDeductionInstance.AddingDeductionInstanceBeginIndex == 0) || (linkablePart2.GetChildIndices().First() >= analysisPartWithDeductionInstance.AddingDeductionInstanceBeginIndex)));

            // Linkable parts are kept when AddingDeductionInstanceBeginIndex is 0, otherwise only
            // those whose first child index is at least that index: with index 3, parts starting
            // at 1 and 4 leave only 4. Each kept part is cast to FacesLinkablePartParams, which
            // throws if the element has another type. Its opening point is offered to every
            // analysis part, and the first non-null corresponding face part is taken. The query
            // runs lazily, one linkable part per iteration.
            foreach (var zhuangShiAnalysisPart in 
                     
                //修改为  获得由此实体的开洞后的
                from linkablePartParams in linkablePart 
                let linkablePartParamsForzhuangShiAnalysisPart = (FacesLinkablePartParams)linkablePartParams 
                select 
                // 有多少个可用的面  
                ZhuangShiAnalysisParts.Select(zhuangShiAnalysisPart1 => zhuangShiAnalysisPart1.GetPointInPartCorrespondingFaceFromHole(linkablePartParamsForzhuangShiAnalysisPart.GetOpeningPoint())).FirstOrDefault(correspondingFace => null != correspondingFace)) 
            {
                // The first linkable part that finds a matching analysis part ends the search.
                if (zhuangShiAnalysisPart != null)
                {
                    return new List<ZhuangShiAnalysisPart> {zhuangShiAnalysisPart};
                }
            }

            // Reached when no kept linkable part's opening point lies in any analysis part.
            return new List<ZhuangShiAnalysisPart>();
        }

    }

}
