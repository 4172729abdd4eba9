using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.Models;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.ViewModels;
using WrapperXYZ = BriraLin.RvtWrapper.Core.DB.XYZ;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.GouZaoZhuCommands
{
    /// <summary>
    /// The manual layout of constructional columns: a modeless window keeps the way columns are
    /// placed; each confirmation picks points (on a wall: the column turns with the wall and is as
    /// wide as it is thick, under the wall's component; free: a square column) and makes the
    /// columns from the window's storey bottom to its top, in one transaction.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class GouZaoZhuManualCreationCommand : BaseCommand
    {
        /// <summary>The size (mm) of a column placed freely, and the length along a wall.</summary>
        private const string DefaultSize = "240";
        private const double MmPerFoot = 304.8;

        private static string TypeName
        {
            get { return "构造柱"; }
        }

        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            CheckBase(commandData);

            var uidoc = commandData.Application.ActiveUIDocument;
            var doc = uidoc.Document;
            var manager = MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
            IRevitModel model = manager == null ? null : manager.ActiveRevitModel;

            var viewModel = new GouZaoZhuManualLayoutViewModel(uidoc);

            viewModel.LayoutConfirmed += (_, __) =>
            {
                // Picking runs before the transaction starts, so no transaction is open while the
                // user picks.
                var layoutInfos = GetLayoutInfos(uidoc, viewModel, model);
                if (layoutInfos.Count == 0)
                {
                    return;
                }

                // One transaction per confirmation, so every column picked in one session is
                // committed or rolled back together.
                using (var transaction = new Transaction(doc, "Create " + TypeName))
                {
                    transaction.Start();
                    new GouZaoZhuColumnService(doc, model).Create(layoutInfos);
                    transaction.Commit();
                }
            };

            // 显示用户界面
            viewModel.Show();

            return Result.Succeeded;
        }

        private void CheckBase(ExternalCommandData commandData)
        {
            var uidoc = commandData.Application.ActiveUIDocument;
            if (ValidateEnvironment(uidoc) == false)
                throw new OperationCanceledException();
            ValidateDocument(uidoc.Document);

            var activeView = uidoc.ActiveView;
            if (!(activeView is View3D) && !(activeView is ViewPlan))
            {
                throw new ExchangeAbortPromptException(string.Format("请在平面图或三维图中创建{0}", TypeName));
            }
        }

        /// <summary>
        /// Collects columns until the user cancels picking; an immediate cancel gives none.
        /// </summary>
        private IList<GouZaoZhuLayoutInfo> GetLayoutInfos(UIDocument uidoc, GouZaoZhuManualLayoutViewModel viewModel, IRevitModel model)
        {
            var result = new List<GouZaoZhuLayoutInfo>();
            Document doc = uidoc.Document;
            double heightMm = (viewModel.BaseTop - viewModel.BaseBottom) * MmPerFoot;
            while (true)
            {
                try
                {
                    if (viewModel.LayoutMode == ManualLayoutMode.FreeLayout)
                    {
                        XYZ location = uidoc.Selection.PickPoint("请选择构造柱位置");
                        result.Add(new GouZaoZhuLayoutInfo
                        {
                            Width = DefaultSize,
                            Length = DefaultSize,
                            Height = heightMm,
                            LayoutPoint = new WrapperXYZ(location.X, location.Y, viewModel.BaseBottom),
                        });
                    }
                    else
                    {
                        Reference picked = uidoc.Selection.PickObject(ObjectType.PointOnElement, new WallFilter(), "请在墙上选择构造柱位置");
                        var wall = doc.GetElement(picked) as Wall;
                        var curve = wall == null ? null : (wall.Location as LocationCurve).Curve;
                        if (curve == null)
                        {
                            continue;
                        }
                        XYZ onWall = curve.Project(picked.GlobalPoint).XYZPoint;
                        XYZ direction = (curve.GetEndPoint(1) - curve.GetEndPoint(0)).Normalize();
                        ModelInstance wallComponent = model == null ? null
                            : model.ModelComponentManager.GetModelInstances(wall.UniqueId).FirstOrDefault();
                        result.Add(new GouZaoZhuLayoutInfo
                        {
                            ParentWall = wallComponent,
                            Width = Math.Round(wall.Width * MmPerFoot).ToString(),
                            Length = DefaultSize,
                            Height = heightMm,
                            LayoutPoint = new WrapperXYZ(onWall.X, onWall.Y, viewModel.BaseBottom),
                            Angle = Math.Atan2(direction.Y, direction.X),
                        });
                    }
                }
                catch (Autodesk.Revit.Exceptions.OperationCanceledException)
                {
                    break;
                }
            }
            return result;
        }

        private class WallFilter : ISelectionFilter
        {
            public bool AllowElement(Element elem) { return elem is Wall; }
            public bool AllowReference(Reference reference, XYZ position) { return true; }
        }
    }
}
