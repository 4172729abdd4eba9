using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.CreateZhuangShiByLayers;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.CreateZhuangShiByLayers.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.Models;
using BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.Services;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.Decorations
{
    /// <summary>
    /// 外墙装饰: on the storeys chosen, each exterior wall (those the project keeps for the storey,
    /// else those its rooms show) gets a wall-face (墙面) decoration component of the chosen
    /// definition, under the wall's component; earlier wall-face decoration of those walls may be
    /// replaced.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class WaiQiangZhuangShiCreationCommand : BaseCommand
    {
        private CreateZhuangShiByLayersViewModel _viewModel = null;
        private Document _cachedDocument;
        private IRevitModel _model;

        protected override Result ExecuteInternal(ExternalCommandData eData, ref string msg, ElementSet excutedElements)
        {
            UIDocument uiDocument = eData.Application.ActiveUIDocument;
            if (ValidateEnvironment(uiDocument) == false)
                return Result.Cancelled;
            _cachedDocument = uiDocument.Document;
            ValidateDocument(_cachedDocument);
            var manager = MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
            _model = manager == null ? null : manager.ActiveRevitModel;
            if (_model == null)
                throw new ExchangeAbortPromptException("请先打开工程项目，再创建外墙装饰");

            var view = MefContainer.Container.GetExportedValue<CreateZhuangShiByLayersView>();
            _viewModel = view.ViewModel;
            _viewModel.Initialize();
            if (view.ShowDialog() != true)
                return Result.Cancelled;

            int created = CreateWaiQiangZhuangShi((done, total, text) => { });
            MessageBox.Show(created == 0 ? "所选楼层没有外墙（请先查找外墙或创建房间）" : "已创建外墙装饰" + created + "处", "外墙装饰");
            return created > 0 ? Result.Succeeded : Result.Cancelled;
        }

        public int CreateWaiQiangZhuangShi(Action<int, int, string> reportProgressAction)
        {
            var components = _model.ModelComponentManager;
            int created = 0;
            IList<Layer> layers = _viewModel.SelectedLayers;
            for (int i = 0; i < layers.Count; i++)
            {
                Layer layer = layers[i];
                reportProgressAction(i + 1, layers.Count, "正在创建" + layer.LayerName + "上的装饰");
                IList<WallData> walls = ExteriorWallJudge.WallsOf(_cachedDocument, layer, _model);
                bool kept = ExteriorWallJudge.Saved(_model, layer).Count > 0;
                if (!kept)
                {
                    ExteriorWallJudge.JudgeByRooms(_cachedDocument, layer, walls);
                }
                ModelDefine define = components.GetComponentDefine(layer.Id, _viewModel.DefineName);
                if (define == null || define.TypeId != ComponentType.QiangMian)
                {
                    define = components.CreateComponentDefine(_viewModel.DefineName, layer.Id, ComponentType.QiangMian);
                    components.AddComponentDefine(define);
                }
                foreach (WallData wall in walls.Where(w => w.IsExterior))
                {
                    IList<ModelInstance> earlier = components.GetModelInstances(wall.UniqueId).Where(m => m.ComponentType == ComponentType.QiangMian).ToList();
                    if (earlier.Count > 0 && !_viewModel.IsCover)
                    {
                        continue;
                    }
                    foreach (ModelInstance old in earlier)
                    {
                        if (wall.Component != null && wall.Component.ChildrenIds != null)
                        {
                            wall.Component.ChildrenIds.Remove(old.Id);
                        }
                        components.RemoveComponentInstance(old);
                    }
                    ModelInstance decoration = components.CreateComponentInstance(wall.UniqueId, define);
                    if (wall.Component != null)
                    {
                        decoration.SetParent(wall.Component);
                        if (wall.Component.ChildrenIds == null)
                        {
                            wall.Component.ChildrenIds = new List<Guid>();
                        }
                        wall.Component.AddChild(decoration);
                    }
                    components.AddComponentInstance(decoration);
                    created++;
                }
            }
            return created;
        }
    }
}
