/*
 * Turns a list of curves into components of the JiaoShouJia category. It keeps only straight lines
 * and reads a layer name from the element that owns the first of them. It then finds that layer's
 * define, or else the first define of that component type, and has the imported panel render the
 * instances and confirm each one. The class is a MEF part made per request: the component manager
 * comes from the active model at construction, and the panel and the component-show factory arrive
 * later through property imports. The document is kept in a field on each call so the filtering
 * helper can look up elements.
 */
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
        /// <summary>
        /// Used only at construction, to reach the active model's component manager.
        /// </summary>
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

        /// <summary>
        /// Filled by MEF through the ComponentShowFactory property; it maps a define's component
        /// type to the show that draws it.
        /// </summary>
        private IComponentShowFactory _ComponentShowFactory;
        /// <summary>
        /// Backs the window field; it stays null until MEF sets it, and while null the create
        /// method stops before rendering.
        /// </summary>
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
            // Captured once, so it is null when no model was active at construction; the lookups
            // below then throw inside the try and the call ends silently.
            this.modelComponentManager = revitModelManager.ActiveRevitModel == null ? null : revitModelManager.ActiveRevitModel.ModelComponentManager;
        }


        /// <summary>
        /// 根据模型线创建界地
        /// </summary>
        /// <param name="uiApp"></param>
        /// <param name="curevs"></param>
        public void CreateJsjComponentsByModelCurves(UIApplication uiApp, IList<Curve> curevs)
        {
            // Each missing input (UI document, active view, curves) ends the call without creating
            // anything.
            if (uiApp.ActiveUIDocument == null)
            {
                return;
            }
            // Stored in the field so FilterExsistModelInstance can look up elements in the same
            // document.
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
                // The match is on the exact type, so only Line objects are kept; from two lines
                // and an arc, two curves remain.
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

            // Only the first kept line is used to work out the layer; every line goes to the same
            // define.
            Autodesk.Revit.DB.Element ele = revitDoc.GetElement(curves[0].OwnerId);
            if (ele == null)
            {
                return;
            }
            string dataContxt = ele.Name.ToString();
            // Drops the last five characters of the owner's name; a 12-character name yields its
            // first 7. A name shorter than five characters throws here, outside the try.
            string sLayer = dataContxt.Substring(0, dataContxt.Length - 5);   

            ModelDefine modelDefine;

            // Any exception from the layer or define lookups, including a failed cast below, ends
            // the call without feedback.
            try
            {
                // modelComponentManager is the active project's, as the panel was opened.
                Layer layer = this.modelComponentManager.FindLayerByFullName(sLayer);
                if (layer == null)
                {
                    return;
                }

                // The layer's own define is preferred; the first define of the JiaoShouJia
                // component type is the fallback.
                modelDefine = this.modelComponentManager.FindJiaoShouJiaDefine(layer);
                if (modelDefine == null)
                {
                    var modelDefines = (IList<ModelDefine>)this.modelComponentManager.FindModelDefines(modelComponentManager.FindComponentTypeByName(Category.JiaoShouJia.Name));
                    if (modelDefines == null || modelDefines.Count <= 0)
                    {
                        return;
                    }
                    modelDefine = modelDefines[0];
                }
            }
            catch (Exception e)
            {
                return;
            }


            if (modelDefine == null)
            {
                return;
            }
            if (window == null)
            {
                return;
            }
            // Runs on every call, before RenderModels.
            window.DataContext.InitializeComponents();
            // Rendering uses the component show that matches the define's component type.
            IList<ModelInstance> modelInstances = window.RenderModels(modelDefine, curves, _ComponentShowFactory.FindComponentShowByComponentType(modelDefine.ComponentType));
            foreach (var modelInstance in modelInstances)
            {
                // Each instance is confirmed with the show for its own base define's type, looked
                // up again per instance.
                window.ViewModel.BtnConfirmOnClick(modelInstance, _ComponentShowFactory.FindComponentShowByComponentType(modelInstance.BaseDefine.ComponentType));
            }
        }

        /// <summary>
        /// 绘制构件并返回模型实例
        /// </summary>
        /// <param name="jsjdefine"></param>
        /// <param name="curvs"></param>
        /// <param name="componentShow"></param>
        /// <returns></returns>
        private IList<ModelInstance> RenderJsjModels(ModelDefine jsjdefine, IList<Curve> curvs, IComponentShow componentShow)
        {
            // Clears the import flag on the panel's data context before rendering.
            window.DataContext.IsNotImportClicked = false;
            IList<ModelInstance> modelInstances = window.RenderModels(jsjdefine, curvs, _ComponentShowFactory.FindComponentShowByComponentType(jsjdefine.ComponentType));
            if (modelInstances == null || modelInstances.Count <= 0)
            {
                return null;
            }
            try
            {
                //过滤已存在的构件并选择要卸载的构件
                var filterModelInstances = modelInstances.Where(this.FilterExsistModelInstance).ToList();
                if (filterModelInstances.Count > 0)
                {
                    // The current layer name and the define name are passed so the selection step
                    // can describe the conflict.
                    string currentLayerName = this.window.DataContext.Layer.FullName;
                    string componentName = jsjdefine.Name;
                    if (!this.SelectModelInstanceToUnload(filterModelInstances, currentLayerName, componentName))
                    {
                        return null;
                    }
                }
            }
            catch (Exception)
            {
                // ignored
            }

            return modelInstances;
        }

        /// <summary>
        /// 根据手动选中的边线过滤已存在的构件返回新的实例家集合
        /// </summary>
        /// <param name="modelInstance"></param>
        /// <returns></returns>
        private bool FilterExsistModelInstance(ModelInstance modelInstance)
        {
            // A null instance never passes the filter.
            if (modelInstance == null)
            {
                return false;
            }
            //选中的边线是否与构件的参考边线重合
            IList<Element> exsistBoundary =this.revitDoc.GetElement(modelInstance.ModelInstanceId).GetDependentElements(new ElementClassFilter(typeof(DetailCurve))).Select(this.revitDoc.GetElement).ToList();
            if (exsistBoundary != null && exsistBoundary.Count > 0)
            {
                if (!exsistBoundary.Any(p=>{
                    if (!(p is CurveElement))
                    {
                        return false;
                    }
                    
                    return false; }))
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
            return false;
            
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
