/*
 * Lets the user place GouZaoZhu components by picking points in the model. ExecuteInternal creates
 * the layout view model and shows it. When the user confirms, the LayoutConfirmed handler first
 * collects placements interactively through GetLayoutInfos, then creates them all in one
 * transaction. In free layout, chains of points are picked along a 45°-snapped rubber-band line,
 * and each pair of consecutive points becomes one placement. In the other mode, each picked point
 * becomes a vertical placement from BaseTop down to BaseBottom. CheckBase accepts only plan and 3D
 * views.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using BriraLin.RAC.Core.DB.Component.Types;
using System.Windows;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.Models;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.ViewModels;
using System.Runtime.InteropServices;
using BriraLin.RAC.UserInterfaces.Helpers;
using Autodesk.Revit.Attributes;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.GouZaoZhuCommands
{
    [Transaction(TransactionMode.Manual)]
    public partial class GouZaoZhuManualCreationCommand : BaseCommand
    {
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, Autodesk.Revit.DB.ElementSet elements)
        {
            PickObjectAndSetLayoutInfo(commandData);

            var uidoc = commandData.Application.ActiveUIDocument;
            var doc = uidoc.Document;

            var viewModel = new GouZaoZhuManualLayoutViewModel(uidoc);

            // All picking finishes before the transaction starts, so the transaction covers only
            // creation; if the user cancels at once, CreateGouZaoZhu receives an empty list.
            viewModel.LayoutConfirmed += (_, __) =>
            {
                var layoutInfos = GetLayoutInfos(uidoc, viewModel);

                using (var transaction = new Transaction(commandData.Application.ActiveUIDocument.Document, "Create " + TypeName))
                {
                    transaction.Start();

                    CreateGouZaoZhu(doc, layoutInfos);

                    transaction.Commit();
                }
            };

            // 显示用户界面
            viewModel.Show();

            return Result.Succeeded;
        }

        /// <summary>
        /// Throws OperationCanceledException when no document is active, or, after telling the
        /// user, when the active view is neither a View3D nor a ViewPlan; otherwise it continues
        /// with the base Check.
        /// </summary>
        private void CheckBase(ExternalCommandData commandData)
        {
            var uidoc = commandData.Application.ActiveUIDocument;
            if (uidoc == null)
                throw new OperationCanceledException();

            var activeView = uidoc.ActiveView;
            var result = (activeView is View3D) || (activeView is ViewPlan);

            if (result == false)
            {
                MessageBoxHelper.Show(string.Format("请在平面图或三维图中创建{0}", TypeName), "提示", MessageBoxButton.OK, MessageBoxImage.Information);
                throw new OperationCanceledException();
            }


            this.Check(uidoc);
        }

        private IList<GouZaoZhuLayoutInfo> GetLayoutInfos(UIDocument uidoc, GouZaoZhuManualLayoutViewModel viewModel)
        {
            var result = new List<GouZaoZhuLayoutInfo>();

            if (viewModel.LayoutMode == ManualLayoutMode.FreeLayout)
            {
                while (true)
                {
                    XYZ startPoint;
                    try
                    {
                        // Pressing Esc here ends free layout entirely, while a null point only
                        // retries the pick.
                        startPoint = uidoc.Selection.PickPoint("请选择构造柱的起始点");

                        if (startPoint == null)
                            continue;

                    }
                    catch (Autodesk.Revit.Exceptions.OperationCanceledException)
                    {
                        break;
                    }

                    var firstPoint = startPoint;
                    // The rubber band is drawn BaseTop above the picked point, and the offset is
                    // subtracted again when storing. For example, a pick at (0,0,0) with BaseTop 3
                    // starts the band at (0,0,3), and a snapped end at (5,0,3) is stored as
                    // (5,0,0).
                    var rubberBandOffset = new XYZ(0, 0, viewModel.BaseTop);
                    var rubberBandStartPoint = firstPoint.Add(rubberBandOffset);
                    var rubberBandEndPoint = rubberBandStartPoint;

                    using (var angleSnapper = new RubberBandAngleSnapper(uidoc, rubberBandStartPoint))
                    {
                        uidoc.RubberBandLine(rubberBandStartPoint, () => rubberBandEndPoint);

                        var ray = angleSnapper.GetRay();

                        // The end point is taken from the ray's projected curve and then snapped
                        // to 45° steps around the snapper's start.
                        var curve = ray.Project();
                        rubberBandEndPoint = curve.Evaluate(rubberBandEndPoint, false);
                        rubberBandEndPoint = angleSnapper.SnapAngle45(rubberBandEndPoint);

                        // The chain ends when the user cancels the next point; its segments so far
                        // are kept.
                        while (!ray.IsCancelled)
                        {
                            var secondPoint = rubberBandEndPoint.Subtract(rubberBandOffset);

                            result.Add(new GouZaoZhuLayoutInfo
                            {
                                StartPoint = firstPoint,
                                EndPoint = secondPoint,
                                RotationAngle = Globals.PiRadian2Ag(Globals.PointsAng(firstPoint, secondPoint))
                            });

                            firstPoint = secondPoint;

                            rubberBandStartPoint = firstPoint.Add(rubberBandOffset);
                            rubberBandEndPoint = rubberBandStartPoint;

                            // The snapper start uses the stored, unoffset point, while the band
                            // uses the offset one; both must advance together on every segment.
                            angleSnapper.Start = firstPoint;

                            uidoc.RubberBandLine(rubberBandStartPoint, () => rubberBandEndPoint);

                            curve = ray.Project();
                            rubberBandEndPoint = curve.Evaluate(rubberBandEndPoint, false);
                            rubberBandEndPoint = angleSnapper.SnapAngle45(rubberBandEndPoint);
                        }
                    }
                }
            }

            else
            {
                // Each pick adds one placement, and the loop ends only when the user cancels.
                while (true)
                {
                    XYZ location;
                    try
                    {
                        location = uidoc.Selection.PickPoint("请选择构造柱位置");
                    }
                    catch (Autodesk.Revit.Exceptions.OperationCanceledException)
                    {
                        break;
                    }

                    // The picked Z is discarded. A pick at (2,3,z) with BaseTop 3 and BaseBottom 0
                    // gives a start of (2,3,3) and an end of (2,3,0).
                    var firstPoint = new XYZ(location.X, location.Y, viewModel.BaseTop);
                    var secondPoint = new XYZ(location.X, location.Y, viewModel.BaseBottom);

                    result.Add(new GouZaoZhuLayoutInfo
                    {
                        StartPoint = firstPoint,
                        EndPoint = secondPoint,
                        RotationAngle = Globals.PiRadian2Ag(Globals.PointsAng(firstPoint, secondPoint))
                    });
                }
            }


            // The list is empty if the user cancels the first pick.
            return result;
        }
    }
}
