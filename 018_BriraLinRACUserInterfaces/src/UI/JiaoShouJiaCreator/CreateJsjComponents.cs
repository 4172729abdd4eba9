using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Modeling.Core.ComponentShows.Core;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.JiaoShouJiaCreators;
using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.Modeling.Core.ComponentShows;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Types;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.UserInterfaces.UI.JiaoShouJiaCreator
{
    /// <summary>
    /// 交接家
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class CreateJsjComponents
    {
        private readonly IRevitModelManager revitModelManager;
        /// <summary>
        /// 建构件类目管理器
        /// </summary>
        private readonly IModelComponentManager modelComponentManager;
        /// <summary>
        /// 属性管理器
        /// </summary>
        private readonly IPropertyManager propertyManager;
        /// <summary>
        /// Revit文档
        /// </summary>
        private Autodesk.Revit.DB.Document revitDoc;
        /// <summary>
        /// 尺转换工具
        /// </summary>
        private readonly IFeetUtils feetUtils;
        /// <summary>
        /// 交互面板
        /// </summary>
        private JiaoShouJiaCreatorView window;

        private IComponentShowFactory _ComponentShowFactory;
        [Import]
        public JiaoShouJiaCreatorView JiaoShouJiaCreatorWindow
        {
            get { return window; }
            set { window = value; }
        }

        [Import]
        public IComponentShowFactory ComponentShowFactory
        {
            get { return _ComponentShowFactory; }
            set { _ComponentShowFactory = value; }
        }

        [ImportingConstructor]
        public CreateJsjComponents(IRevitModelManager revitModelManager, IFeetUtils feetUtils)
        {
            this.revitModelManager = revitModelManager;
            this.feetUtils = feetUtils;
        }


        /// <summary>
        /// 根据模型线创建界地
        /// </summary>
        /// <param name="uiApp"></param>
        /// <param name="curevs"></param>
        public void CreateJsjComponentsByModelCurves(UIApplication uiApp, IList<Curve> curevs)
        {
            if (uiApp.ActiveUIDocument == null)
            {
                return;
            }
            revitDoc = uiApp.ActiveUIDocument.Document;
            Autodesk.Revit.DB.View activeView = revitDoc.ActiveView;
            if (activeView == null)
            {
                return;
            }

            if (curevs == null || !curevs.Any())
            {
                return;
            }
            List<Curve> curves = new List<Curve>();
            foreach (var cur in curevs)
            {
                // Exact type match keeps only straight Line curves; arcs and other curve types are
                // skipped.
                if (cur.GetType() != typeof(Line))
                {
                    continue;
                }
                else
                {
                    curves.Add(cur);
                }
            }

            if (!curves.Any())
            {
                return;
            }

            // The scaffolding's properties are set in the creator window first; cancelling it
            // creates nothing.
            if (window != null)
            {
                window.ViewModel.Initialize();
                LayoutFacade.ResetConfirmation();
                window.ShowDialog();
                if (!LayoutFacade.IsConfirmed)
                {
                    return;
                }
            }

            // The storey is the layer of the active view's level.
            var model = revitModelManager.ActiveRevitModel;
            string levelId = activeView.GenLevel == null ? null : activeView.GenLevel.Id.IntegerValue.ToString();
            Layer layer = model == null ? null : model.ProjLayerMgr.Layers.FirstOrDefault(l => l.RvtId == levelId);
            if (layer == null)
            {
                return;
            }
            var components = model.ModelComponentManager;
            ModelDefine modelDefine = components.GetComponentDefines(layer.Id, ComponentType.JiaoShouJia).FirstOrDefault();
            if (modelDefine == null)
            {
                modelDefine = components.CreateComponentDefine("脚手架", layer.Id, ComponentType.JiaoShouJia);
                components.AddComponentDefine(modelDefine);
            }

            // Each line's model line in the view becomes a scaffolding component (once), with the
            // property values confirmed in the window, and is drawn by the scaffolding's show
            // where the product has one.
            var lineElements = new FilteredElementCollector(revitDoc, activeView.Id).OfClass(typeof(CurveElement)).Cast<CurveElement>().ToList();
            IComponentShow show = _ComponentShowFactory == null ? null : _ComponentShowFactory.FindComponentShowByComponentType(ComponentType.JiaoShouJia);
            foreach (Curve curve in curves)
            {
                CurveElement element = lineElements.FirstOrDefault(e => e.GeometryCurve != null
                    && e.GeometryCurve.GetEndPoint(0).IsAlmostEqualTo(curve.GetEndPoint(0)) && e.GeometryCurve.GetEndPoint(1).IsAlmostEqualTo(curve.GetEndPoint(1)));
                if (element == null || components.GetModelInstances(element.UniqueId).Any(i => i.ComponentType == ComponentType.JiaoShouJia))
                {
                    continue;
                }
                ModelInstance instance = components.CreateComponentInstance(element.UniqueId, modelDefine);
                components.AddComponentInstance(instance);
                foreach (var property in LayoutFacade.ConfirmedProperties)
                {
                    model.ComponentPropertyMgr.ModifyInstanceProperty(instance, property);
                }
                if (show != null)
                {
                    show.Show(instance);
                }
            }
        }

        /// <summary>
        /// 是否选择的是复合界地
        /// </summary>
        /// <param name="selectedTag"></param>
        /// <returns></returns>
        private bool IsCompose(string selectedTag)
        {
            return false;

        }
    }
}
