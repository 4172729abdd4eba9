using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.AutoLayoutDatas;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.Models;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.UserControls;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.ViewModels;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators
{
    /// <summary>
    /// The automatic layout of constructional columns (构造柱): the dialog shows the project's size
    /// rules (LayoutRuleControl); on OK every wall of the model whose thickness lies in a rule's
    /// range gets a column at each of its ends and where another wall meets or crosses it (one
    /// column where walls meet), except where a door or window opens, sized, coded and made of
    /// what the rule says.
    /// </summary>
    public class GouZaoZhuLayoutDialog
    {
        private readonly IRevitModelManager _revitModelManager;
        private readonly IModelComponentManager _modelComponentManager;
        private IFeetUtils _feetUtils;

        public GouZaoZhuLayoutDialog(IRevitModelManager revitModelManager, IModelComponentManager modelComponentManager)
        {
            _revitModelManager = revitModelManager;
            _modelComponentManager = modelComponentManager;
            LayoutRule = new LayoutRuleControlViewModel();
        }

        /// <summary>
        /// The size rules the dialog shows and lays out by.
        /// </summary>
        public LayoutRuleControlViewModel LayoutRule { get; private set; }

        /// <summary>
        /// The columns laid out on OK; null until then (and after Cancel).
        /// </summary>
        public IList<GouZaoZhuLayoutInfo> LayoutInfos { get; private set; }

        public IFeetUtils FeetUtils
        {
            get { return _feetUtils ?? (_feetUtils = MefContainer.Container.GetExportedValue<IFeetUtils>()); }
            set { _feetUtils = value; }
        }

        /// <summary>
        /// Shows the rules (those of the active project); OK lays the columns out by them.
        /// </summary>
        public bool? ShowDialog()
        {
            LayoutRule.Initilize();
            var window = new BimWindowBase
            {
                Title = "构造柱自动布置",
                Width = 640,
                Height = 420,
                WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen,
            };
            var panel = new System.Windows.Controls.DockPanel();
            var buttons = new System.Windows.Controls.StackPanel
            {
                Orientation = System.Windows.Controls.Orientation.Horizontal,
                HorizontalAlignment = System.Windows.HorizontalAlignment.Right,
            };
            var ok = new System.Windows.Controls.Button { Content = "确定", Width = 75, Margin = new System.Windows.Thickness(5), IsDefault = true };
            var cancel = new System.Windows.Controls.Button { Content = "取消", Width = 75, Margin = new System.Windows.Thickness(5), IsCancel = true };
            ok.Click += (sender, e) =>
            {
                Layout(LayoutRule.RuleDatas);
                if (LayoutInfos.Count == 0)
                {
                    MessageWindow.ShowMessage("无创建构造柱布置点.");
                    return;
                }
                window.DialogResult = true;
            };
            buttons.Children.Add(ok);
            buttons.Children.Add(cancel);
            System.Windows.Controls.DockPanel.SetDock(buttons, System.Windows.Controls.Dock.Bottom);
            panel.Children.Add(buttons);
            panel.Children.Add(new LayoutRuleControl { DataContext = LayoutRule });
            window.Content = panel;
            bool? result = window.ShowDialog();
            if (result != true)
            {
                LayoutInfos = null;
            }
            return result;
        }

        /// <summary>
        /// Lays the columns out on the model's walls by the rules (the first rule to be laid out
        /// whose range WallThickMore..WallThickLess, in mm, holds the wall's thickness applies).
        /// Points are in the model's units at the wall's base, angles in radians from the x axis
        /// along the wall, heights and offsets in mm.
        /// </summary>
        public IList<GouZaoZhuLayoutInfo> Layout(IEnumerable<GouZaoZhuSizeData> rules)
        {
            IList<GouZaoZhuSizeData> layoutRules = (rules ?? Enumerable.Empty<GouZaoZhuSizeData>()).Where(r => r.IsLayout).ToList();
            IList<ModelInstance> walls = _modelComponentManager.GetComponentInstances(ComponentType.Qiang)
                .Where(w => w.Instance is IWall && w.LocationCurve != null).ToList();
            var infos = new List<GouZaoZhuLayoutInfo>();
            foreach (ModelInstance wall in walls)
            {
                var element = (IWall)wall.Instance;
                double thickness = FeetUtils.ToMm(element.Width, 3);
                GouZaoZhuSizeData rule = layoutRules.FirstOrDefault(r => r.WallThickMore <= thickness && thickness <= r.WallThickLess);
                if (rule == null)
                {
                    continue;
                }
                ICurve curve = wall.LocationCurve;
                IBoundingBoxXYZ box = element.get_BoundingBox(null);
                IParameter baseOffset = element.get_Parameter(BuiltInParameter.WALL_BASE_OFFSET);
                foreach (double parameter in ColumnParameters(wall, walls))
                {
                    XYZ point = curve.Evaluate(parameter, false);
                    // A corner or junction shared with a wall of the storey laid out before has its column already.
                    if (infos.Any(i => i.ParentWall.ComponentDef.LayerId == wall.ComponentDef.LayerId && PlanDistance(i.LayoutPoint, point) < element.Width))
                    {
                        continue;
                    }
                    infos.Add(new GouZaoZhuLayoutInfo
                    {
                        ParentWall = wall,
                        Length = rule.WallLength,
                        Width = rule.WallWidth,
                        Height = FeetUtils.ToMm(box.Max.Z - box.Min.Z, 3),
                        LayoutPoint = new XYZ(point.X, point.Y, box.Min.Z),
                        Angle = Angle(curve, parameter),
                        ButtomOffset = baseOffset == null ? 0.0 : FeetUtils.ToMm(baseOffset.AsDouble(), 3),
                        MaYaChaLength = rule.MaYaChaLength,
                        Material = rule.Material,
                        BianHao = rule.BianHao,
                    });
                }
            }
            LayoutInfos = infos;
            return infos;
        }

        /// <summary>
        /// The curve parameters of the wall's columns, in order along it: its two ends and the
        /// points where another wall ends on it or crosses it, less those inside a door or window
        /// of the wall; points closer than the wall's thickness count once.
        /// </summary>
        private static IList<double> ColumnParameters(ModelInstance wall, IEnumerable<ModelInstance> walls)
        {
            ICurve curve = wall.LocationCurve;
            double width = ((IWall)wall.Instance).Width;
            var parameters = new List<double> { curve.GetEndParameter(0), curve.GetEndParameter(1) };
            foreach (ModelInstance other in walls.Where(w => !ReferenceEquals(w, wall)))
            {
                ICurve otherCurve = other.LocationCurve;
                double reach = (width + ((IWall)other.Instance).Width) / 2.0;
                for (int end = 0; end < 2; end++)
                {
                    XYZ point = otherCurve.GetEndPoint(end);
                    if (curve.Distance(point) <= reach)
                    {
                        parameters.Add(curve.Project(point).Parameter);
                    }
                }
                IIntersectionResultArray crossings;
                if (curve.Intersect(otherCurve, out crossings) == SetComparisonResult.Overlap && crossings != null)
                {
                    for (int i = 0; i < crossings.Size; i++)
                    {
                        parameters.Add(curve.Project(crossings.get_Item(i).XYZPoint).Parameter);
                    }
                }
            }
            IList<Tuple<double, double>> openings = OpeningSpans(wall);
            var result = new List<double>();
            foreach (double parameter in parameters.OrderBy(p => p))
            {
                if (openings.Any(span => span.Item1 < parameter && parameter < span.Item2))
                {
                    continue;
                }
                if (result.Count > 0 && Distance(curve, result[result.Count - 1], parameter) < width)
                {
                    continue;
                }
                result.Add(parameter);
            }
            return result;
        }

        /// <summary>
        /// The spans (curve parameters) the wall's doors and windows take along it: their boxes
        /// projected on the wall's curve.
        /// </summary>
        private static IList<Tuple<double, double>> OpeningSpans(ModelInstance wall)
        {
            var element = (IWall)wall.Instance;
            ICurve curve = wall.LocationCurve;
            var spans = new List<Tuple<double, double>>();
            foreach (IElementId id in element.FindInserts(true, false, false, false))
            {
                var insert = element.Document.GetElement(id) as IFamilyInstance;
                IBoundingBoxXYZ box = insert == null ? null : insert.get_BoundingBox(null);
                if (box == null)
                {
                    continue;
                }
                var corners = new[]
                {
                    new XYZ(box.Min.X, box.Min.Y, box.Min.Z), new XYZ(box.Max.X, box.Min.Y, box.Min.Z),
                    new XYZ(box.Min.X, box.Max.Y, box.Min.Z), new XYZ(box.Max.X, box.Max.Y, box.Min.Z),
                };
                IList<double> along = corners.Select(c => curve.Project(c).Parameter).ToList();
                spans.Add(Tuple.Create(along.Min(), along.Max()));
            }
            return spans;
        }

        private static double PlanDistance(XYZ a, XYZ b)
        {
            return new XYZ(a.X - b.X, a.Y - b.Y, 0.0).GetLength();
        }

        private static double Distance(ICurve curve, double from, double to)
        {
            return curve.Evaluate(from, false).DistanceTo(curve.Evaluate(to, false));
        }

        /// <summary>
        /// The plan angle of the wall's direction at the parameter.
        /// </summary>
        private static double Angle(ICurve curve, double parameter)
        {
            var line = curve as ILine;
            XYZ direction = line != null ? line.Direction : curve.ComputeDerivatives(parameter, false).BasisX;
            return Math.Atan2(direction.Y, direction.X);
        }
    }
}
