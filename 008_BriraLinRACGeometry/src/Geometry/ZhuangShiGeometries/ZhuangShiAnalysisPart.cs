/*
 * Holds the working state for analysing one element's geometry: settable properties carry faces, a
 * curve, solids and model instances that callers fill in and read back. The constructor resolves
 * every geometry, boolean, creation and unit service the class relies on and starts an empty solid
 * cache, so all of that is ready before any property is used.
 */
namespace BriraLin.RAC.Geometry.Geometry.ZhuangShiGeometries
{
    using BriraLin.RAC.Core.Calculate.Geometry;
    using BriraLin.RAC.Core.Core;
    using BriraLin.RAC.Core.Core.RevitModel;
    using BriraLin.RAC.Core.DB.Component.Instances;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RvtWrapper.Core.Creation;
    using BriraLin.RvtWrapper.Core.DB;
    using BriraLin.RvtWrapper.Core.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Windows;

    /// <summary>
    /// 装饰元素分割类
    /// </summary>
    public class ZhuangShiAnalysisPart
    {
        /// <summary>
        /// Service references are readonly, assigned once in the constructor and shared by whatever
        /// work this instance does.
        /// </summary>
        private readonly IGeometryManager geometryManager;

        private readonly IRevitModelManager revitRacModelService;

        private readonly IGeometryCreationUtilities geometryCreationUtilities;

        private readonly IBooleanOperationsUtils booleanOperationsUtils;

        private readonly ICreationApplication creationApplication;

        private readonly IFeetUtils feetUtils;

        /// <summary>
        /// 原始扫略体缓存
        /// </summary>
        private readonly IDictionary<double, IDictionary<Boolean, ISolid>> originalSolidCache;

        /// <summary>
        /// 壁纸侧面
        /// </summary>
        private XYZ bizhiSideVect;

        /// <summary>
        /// Exposed only through the getter-only YiFuElement, so code outside the class cannot
        /// replace it.
        /// </summary>
        private IElement yiFuElement;

        /// <summary>
        /// 壁纸侧面
        /// </summary>
        public IFace OriginalSideFace { get; set; }

        /// <summary>
        /// 迁移线条
        /// </summary>
        public ICurve ModelCurve { get; set; }

        /// <summary>
        /// 逸夫墙
        /// </summary>
        public IElement YiFuElement { get { return yiFuElement; } }

        /// <summary>
        /// 逸夫墙
        /// </summary>
        public ModelInstance YiFuInstance { get; set; }

        /// <summary>
        /// 逸夫体
        /// </summary>
        public ISolid OriginalSolid { get; set; }

        /// <summary>
        /// 逸夫体的侧面
        /// </summary>
        public IFace SideFace { get; set; }

        /// <summary>
        /// 装饰实例
        /// </summary>
        public ModelInstance ZhuangShiInstace { get; set; }

        /// <summary>
        /// 剪切后的体积
        /// </summary>
        public ISolid YiFuPartSolid { get; set; }

        /// <summary>
        /// Takes no arguments and pulls every dependency from service locators, so those locators
        /// must already be set up when an instance is created.
        /// </summary>
        public ZhuangShiAnalysisPart()
        {
            geometryManager = RacGeometryContainer.Resolve<IGeometryManager>();
            revitRacModelService = RacGeometryContainer.Resolve<IRevitModelManager>();
            // The Revit-side utilities come from RvtApplicationAccessor rather than the RAC
            // container used for the two managers above.
            geometryCreationUtilities = RvtApplicationAccessor.GetRvtObject<IGeometryCreationUtilities>();
            booleanOperationsUtils = RvtApplicationAccessor.GetRvtObject<IBooleanOperationsUtils>();
            creationApplication = RvtApplicationAccessor.GetRvtObject<ICreationApplication>();
            feetUtils = RvtApplicationAccessor.GetRvtObject<IFeetUtils>();
            // A two-level map from a double key, then a Boolean key, to a solid; each instance
            // gets its own empty cache.
            originalSolidCache = new Dictionary<double, IDictionary<Boolean, ISolid>>();
        }
    }
}
