using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.CreateZhuangShiByLayers;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.CreateZhuangShiByLayers.ViewModels;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.Decorations
{
    /// <summary>
    /// The other half of the exterior-wall decoration (外墙装饰) command: the decoration-by-storeys
    /// window chooses the storeys and the decoration, then the storeys' exterior walls get it.
    /// </summary>
    public partial class WaiQiangZhuangShiCreationCommand
    {
        /// <summary>
        /// Whether the creation is to stop after the storey it works on.
        /// </summary>
        public bool QuitMethod { get; set; }

        /// <summary>
        /// Checks the document and its project; false when there is none to decorate.
        /// </summary>
        public bool PrepareCreation(UIDocument uiDocument)
        {
            if (ValidateEnvironment(uiDocument) == false)
                return false;
            _cachedDocument = uiDocument.Document;
            ValidateDocument(_cachedDocument);
            var manager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
            if (manager == null || manager.ActiveRevitModel == null)
                throw new ExchangeAbortPromptException("请先打开工程项目，再创建外墙装饰");
            _views = new FilteredElementCollector(_cachedDocument).OfClass(typeof(ViewPlan)).Cast<ViewPlan>()
                .Where(v => !v.IsTemplate && v.GenLevel != null).ToList();
            QuitMethod = false;
            return true;
        }

        /// <summary>
        /// The storeys' exterior walls to decorate, and the decoration types: those of the window's
        /// tree, in its order.
        /// </summary>
        public void TakeChoices(CreateZhuangShiByLayersViewModel viewModel)
        {
            _viewModel = viewModel;
            _waiQiangBoundaries = ConstructWaiQiangBoundary();
            _selectedComponentTypes = viewModel.Tree.AllComponentTypes;
        }

        private Result ShowAndCreate(ExternalCommandData eData)
        {
            if (!PrepareCreation(eData.Application.ActiveUIDocument))
                return Result.Cancelled;
            var view = MefContainer.Container.GetExportedValue<CreateZhuangShiByLayersView>();
            view.ViewModel.Initialize();
            if (view.ShowDialog() != true)
                return Result.Cancelled;
            TakeChoices(view.ViewModel);
            CreateWaiQiangZhuangShi((done, total, text) => { });
            return Result.Succeeded;
        }
    }
}
