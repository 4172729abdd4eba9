/*
 * Keeps one geometry object per model instance Id, building and analysing it through
 * GeometryFactory on the first request. From that geometry, the instance's element and its host,
 * it answers calculator queries about an instance or a face. The bulk pass
 * AnalysisGeometryWithProgress walks the instances category by category, reports progress and
 * stops when IsCanceled is set; Clear empties the cache so the next request analyses again. Host
 * lookups try the parent component in the current model first and then the family instance's host,
 * and material queries read the element's material Ids. MEF shares one manager per container, so
 * every importer uses the same cache.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Calculate.CalculateEngine;
using BriraLin.RAC.Core.Calculate.CalculateEngine.Timer;
using BriraLin.RAC.Core.Calculate.Geometry;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RAC.Geometry.Core;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry
{
    /// <summary>
    /// 几何管理器：按构件类型为模型构件实例建立几何分析对象（首次取用时分析，按实例Id缓存），
    /// 并回答计算器要的几何信息（所属部位、施工位置、施工材料、所属墙厚、面形状、延伸面 ...）。
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IGeometryManager))]
    public class GeometryManager : IGeometryManager
    {
        /// <summary>
        /// AllowDefault leaves this null when no IRevitModelManager is exported, and each use below
        /// checks for that.
        /// </summary>
        [Import(AllowDefault = true)]
        private IRevitModelManager _RevitModelManager;

        /// <summary>
        /// Keyed by ModelInstance.Id and holds only non-null geometries, so types without a
        /// geometry class go to the factory again on every request.
        /// </summary>
        private readonly IDictionary<Guid, IBaseGeometry> _geometries = new Dictionary<Guid, IBaseGeometry>();

        /// <summary>
        /// SolidsForIntersection hands out this same dictionary object, so callers fill and read it
        /// directly.
        /// </summary>
        private readonly IDictionary<Guid, IList<AnalysisPropertyInterSolids>> _solidsForIntersection = new Dictionary<Guid, IList<AnalysisPropertyInterSolids>>();

        /// <summary>
        /// Set by a caller; AnalysisGeometryWithProgress checks it before each instance and returns
        /// false once it is true.
        /// </summary>
        public bool IsCanceled { get; set; }

        public IDictionary<Guid, IList<AnalysisPropertyInterSolids>> SolidsForIntersection
        {
            get { return _solidsForIntersection; }
        }

        #region 几何

        /// <summary>
        /// 构件实例的几何分析对象；没有分析过时按构件类型建立并分析。该类型没有几何分析时为null。
        /// </summary>
        public IBaseGeometry GetGeometry(ModelInstance ins)
        {
            if (ins == null)
            {
                return null;
            }
            IBaseGeometry result;
            // A repeat request for the same Id returns the cached object without analysing again,
            // even if the element has changed since; RemoveGeometry or Clear forces a rebuild.
            if (!_geometries.TryGetValue(ins.Id, out result))
            {
                result = GeometryFactory.Create(ins);
                if (result != null)
                {
                    // Cached before the analysis, so a geometry whose analysis asks for its own
                    // instance again gets this object instead of building a second one.
                    _geometries[ins.Id] = result;
                    result.AnalysisGeometryItself();
                }
            }
            return result;
        }

        public void RemoveGeometry(ModelInstance ins)
        {
            // ins must not be null, because its Id is read without a check; removing an Id that is
            // not cached does nothing.
            if (_geometries.ContainsKey(ins.Id))
            {
                _geometries.Remove(ins.Id);
            }
        }

        /// <summary>
        /// 清除各几何的计算结果和几何本身：之后 GetGeometry 按构件当前的图元重新分析。
        /// </summary>
        public void Clear()
        {
            // Each geometry's calculated solids are cleared before the cache is emptied, so a
            // caller still holding one of these objects no longer sees its old calculated solids.
            foreach (var geometry in _geometries)
            {
                geometry.Value.Clear();
            }
            _geometries.Clear();
        }

        /// <summary>
        /// 分析全部构件的几何：按构件类别分组，一般构件先，特殊构件（剪力墙、人防墙、连梁）次之，装修构件最后，
        /// 因为装修几何要用到主体构件的几何。取消时返回false。
        /// </summary>
        public bool AnalysisGeometryWithProgress(IDictionary<ComponentType, IList<ModelInstance>> modelInstances, Action<int, int, string, string> action = null, Timers timers = null)
        {
            var revitModel = _RevitModelManager == null ? null : _RevitModelManager.CurrentModel;
            // Null entries are dropped here, but modelInstances itself must not be null.
            var instances = modelInstances.SelectMany(p => p.Value).Where(i => i != null).ToList();
            IList<GeometryAnalysisCategory> categories;
            if (revitModel != null)
            {
                // With a current model, GeometryAnalysisDoc decides the categories and their
                // order.
                categories = new GeometryAnalysisDoc(revitModel) { ModelInstances = instances }.GetGeometryAnalysisCategories();
            }
            else
            {
                // Without a model, instances are grouped by ComponentType and the groups are
                // sorted by ComponentTypeCategory. OrderBy is stable, so groups in the same
                // category keep the order in which their types first appear.
                categories = instances.GroupBy(i => i.ComponentType)
                    .Select(g => new GeometryAnalysisCategory { ComponentType = g.Key, ModelInstances = g.ToList() })
                    .OrderBy(c => c.ComponentTypeCategory).ToList();
            }
            var total = instances.Count;
            var done = 0;
            foreach (var category in categories)
            {
                foreach (var instance in category.ModelInstances)
                {
                    // Checked before each instance, so a cancel takes effect at the next instance,
                    // and the geometries already built stay cached.
                    if (IsCanceled)
                    {
                        return false;
                    }
                    if (action != null)
                    {
                        // Reported before the instance is analysed, so done counts finished
                        // instances: for the nth instance reported, done is n - 1. The Id's text
                        // is sent when the name is null.
                        action(total, done, category.ComponentType.ToString(), instance.Name ?? instance.Id.ToString());
                    }
                    // The result goes into the cache, and an instance that is already cached is
                    // not analysed again.
                    GetGeometry(instance);
                    done++;
                }
            }
            return true;
        }

        /// <summary>
        /// 构件参与相交计算的实体：几何分析的原始实体；没有几何分析时为图元的实体。
        /// </summary>
        public IList<ISolid> GetSolidsSetForIntersection(ModelInstance modelInstance)
        {
            // Builds and analyses the geometry if needed, so this can be called before the bulk
            // pass.
            var geometry = GetGeometry(modelInstance);
            var solid = geometry == null ? null : geometry.GetOriginalSolid();
            if (solid != null)
            {
                // A single solid, the cached original solid, rather than the element's separate
                // solids.
                return new List<ISolid> { solid };
            }
            // Falls back to the element's own solids when there is no geometry class or the
            // original solid is null; a null instance gives an empty list.
            return modelInstance == null ? new List<ISolid>() : GeometryUtils.GetSolids(modelInstance.Instance);
        }

        /// <summary>
        /// 模型中按Id找到的构件的实体；找不到构件时为空表。
        /// </summary>
        public IList<ISolid> GetModelInstanceSolids(Guid modelInstanceId, IRevitModel revitModel)
        {
            var instance = FindInstance(modelInstanceId, revitModel);
            return instance == null ? new List<ISolid>() : GetSolidsSetForIntersection(instance);
        }

        /// <summary>
        /// 模型中按Id找到的构件的实体的全部面；找不到构件时为空表。
        /// </summary>
        public IList<IFace> GetModelInstanceFaces(Guid modelInstanceId, IRevitModel revitModel)
        {
            // The faces of every returned solid are flattened into one list in solid order.
            return GetModelInstanceSolids(modelInstanceId, revitModel).SelectMany(s => s.Faces).ToList();
        }

        #endregion

        #region 构件信息

        /// <summary>
        /// 所属部位：构件依附的主体（父构件，或门窗洞口的主体图元）的类别名称；没有主体时为空串。
        /// </summary>
        public string GetSsbh(ModelInstance modelInstance)
        {
            var host = GetHostElement(modelInstance);
            // Example: a door whose parent or host is a wall returns the category name of the wall
            // element; a host without a category also gives an empty string.
            return host == null || host.Category == null ? string.Empty : host.Category.Name;
        }

        /// <summary>
        /// 施工位置：构件所在楼层（标高）的名称；没有标高时为空串。
        /// </summary>
        public string GetSgwz(ModelInstance modelInstance)
        {
            var element = modelInstance == null ? null : modelInstance.Instance;
            // Any missing link (element, level Id or document) gives an empty string.
            if (element == null || element.LevelId == null || element.Document == null)
            {
                return string.Empty;
            }
            // The level is fetched by LevelId from the element's own document.
            var level = element.Document.GetElement(element.LevelId);
            return level == null ? string.Empty : level.Name;
        }

        /// <summary>
        /// 施工材料：构件图元的材质名称，以“,”分隔；没有材质时为空串。
        /// </summary>
        public string GetSgcl(ModelInstance modelInstance)
        {
            // Empty names are skipped and duplicate names are kept once. Example: materials named
            // "C30", "C30" and "Steel" give "C30,Steel".
            return string.Join(",", GetMaterials(modelInstance).Select(m => m.Name).Where(n => !string.IsNullOrEmpty(n)).Distinct());
        }

        /// <summary>
        /// 所属墙厚（mm）：构件的主体墙的厚度；主体不是墙时为0。
        /// </summary>
        public double GetSsqh(ModelInstance modelInstance)
        {
            // The width is read in internal units and converted with
            // GeometryUtils.Feet2MilliMeter; a missing host also gives 0.
            var wall = GetHostElement(modelInstance) as IWall;
            return wall == null ? 0.0 : wall.Width * GeometryUtils.Feet2MilliMeter;
        }

        /// <summary>
        /// 延伸面：面的朝向（顶面、底面或侧面）。
        /// </summary>
        public string GetCcms(IFace face)
        {
            if (face == null)
            {
                return string.Empty;
            }
            // This uses the same classification that FaceComponentGeometry uses for its face
            // lists, so a face in its TopFaces reports 顶面 here.
            switch (FaceUtils.GetFaceDirection(face))
            {
                case FaceDirection.Top:
                    return "顶面";
                case FaceDirection.Bottom:
                    return "底面";
                default:
                    return "侧面";
            }
        }

        /// <summary>
        /// 面的形状：矩形、圆形或异形。
        /// </summary>
        public string GetFaceShape(IFace face)
        {
            if (face == null)
            {
                return string.Empty;
            }
            // Any ShapeType other than Rectangle and Circle falls through to the last label.
            switch (FaceUtils.GetFaceShape(face))
            {
                case ShapeType.Rectangle:
                    return "矩形";
                case ShapeType.Circle:
                    return "圆形";
                default:
                    return "异形";
            }
        }

        /// <summary>
        /// 构件是否混凝土构件：有材质的名称或类别含“混凝土”、“砼”或“concrete”。
        /// </summary>
        public bool IsConcrete(ModelInstance modelInstance)
        {
            // True when any single material matches in any of its three texts; an element with no
            // materials is not concrete.
            return GetMaterials(modelInstance).Any(m => IsConcreteText(m.Name) || IsConcreteText(m.MaterialClass) || IsConcreteText(m.MaterialCagtegory));
        }

        /// <summary>
        /// 是否框架梁：梁的名称或类型名称含“框架梁”，或以框架梁的编号 KL / WKL 开头。
        /// </summary>
        public bool IsKuangJiaLiang(ModelInstance modelInstance)
        {
            // Only ComponentType.Liang is checked; every other component type returns false.
            if (modelInstance == null || modelInstance.ComponentType != ComponentType.Liang)
            {
                return false;
            }
            // Up to three names are tested: the instance's own name, the element's name and, for a
            // family instance with a symbol, the symbol's name.
            var names = new List<string> { modelInstance.Name };
            var element = modelInstance.Instance;
            if (element != null)
            {
                names.Add(element.Name);
                var familyInstance = element as IFamilyInstance;
                if (familyInstance != null && familyInstance.Symbol != null)
                {
                    names.Add(familyInstance.Symbol.Name);
                }
            }
            // Examples: "KL1" and "wkl2" match by prefix regardless of case, and a name containing
            // 框架梁 anywhere matches, but "LL1" matches none of the rules.
            return names.Where(n => !string.IsNullOrEmpty(n)).Any(n =>
                n.Contains("框架梁") || n.StartsWith("KL", StringComparison.OrdinalIgnoreCase) || n.StartsWith("WKL", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// 边的长度（内部单位）；null 为0。
        /// </summary>
        public double GetLength(IEdge edge)
        {
            if (edge == null)
            {
                return 0.0;
            }
            var curve = edge.AsCurve();
            // Edges without a curve fall back to ApproximateLength.
            return curve == null ? edge.ApproximateLength : curve.Length;
        }

        #endregion

        private ModelInstance FindInstance(Guid modelInstanceId, IRevitModel revitModel)
        {
            // No model, or a model without a component manager, means no instance.
            if (revitModel == null || revitModel.ModelComponentManager == null)
            {
                return null;
            }
            return revitModel.ModelComponentManager.GetComponentInstance(modelInstanceId);
        }

        /// <summary>
        /// 构件的主体图元：父构件的图元，或族实例的主体。
        /// </summary>
        private IElement GetHostElement(ModelInstance modelInstance)
        {
            if (modelInstance == null)
            {
                return null;
            }
            // The parent is looked up in the current model only when the instance has a parent Id
            // and a model manager was imported. A parent without an element falls through to the
            // family instance's host.
            if (modelInstance.ParentId != Guid.Empty && _RevitModelManager != null)
            {
                var parent = FindInstance(modelInstance.ParentId, _RevitModelManager.CurrentModel);
                if (parent != null && parent.Instance != null)
                {
                    return parent.Instance;
                }
            }
            var familyInstance = modelInstance.Instance as IFamilyInstance;
            // Elements that are not family instances have no host here and give null.
            return familyInstance == null ? null : familyInstance.Host;
        }

        private static IList<IMaterial> GetMaterials(ModelInstance modelInstance)
        {
            var element = modelInstance == null ? null : modelInstance.Instance;
            if (element == null || element.Document == null)
            {
                return new List<IMaterial>();
            }
            // false is passed to GetMaterialIds, and a null result is treated as no Ids.
            var ids = element.GetMaterialIds(false) ?? new List<IElementId>();
            // Ids that resolve to nothing, or to an element that is not a material, are dropped.
            return ids.Select(id => element.Document.GetElement(id) as IMaterial).Where(m => m != null).ToList();
        }

        private static bool IsConcreteText(string text)
        {
            // The Chinese terms are matched ordinally and "concrete" is matched without regard to
            // case, so "Concrete - Cast-in-Place" matches.
            return !string.IsNullOrEmpty(text)
                   && (text.Contains("混凝土") || text.Contains("砼") || text.IndexOf("concrete", StringComparison.OrdinalIgnoreCase) >= 0);
        }
    }
}
