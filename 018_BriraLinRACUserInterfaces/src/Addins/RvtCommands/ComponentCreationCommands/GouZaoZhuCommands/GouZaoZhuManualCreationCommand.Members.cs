using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.Models;
using WrapperXYZ = BriraLin.RvtWrapper.Core.DB.XYZ;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.GouZaoZhuCommands
{
    /// <summary>
    /// What the manual layout names beside its own text: the component it makes, the checks before
    /// it, and the columns made of the picked points (each a column of the default size from the
    /// storey's bottom to its top, turned along its segment).
    /// </summary>
    public partial class GouZaoZhuManualCreationCommand
    {
        /// <summary>The size (mm) of a column placed by hand.</summary>
        private const string DefaultSize = "240";
        private const double MmPerFoot = 304.8;

        private IRevitModel _model;

        private static string TypeName
        {
            get { return "构造柱"; }
        }

        /// <summary>Checks the view and document, and takes the project model the columns join.</summary>
        private void PickObjectAndSetLayoutInfo(ExternalCommandData commandData)
        {
            CheckBase(commandData);
            var manager = MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
            _model = manager == null ? null : manager.ActiveRevitModel;
        }

        /// <summary>The environment and document can take the columns.</summary>
        private void Check(UIDocument uidoc)
        {
            if (ValidateEnvironment(uidoc) == false)
                throw new OperationCanceledException();
            ValidateDocument(uidoc.Document);
        }

        /// <summary>The columns at the picked points: a point's column once, as high as its storey.</summary>
        private void CreateGouZaoZhu(Document doc, IList<GouZaoZhuLayoutInfo> layoutInfos)
        {
            var columns = new List<GouZaoZhuLayoutInfo>();
            foreach (GouZaoZhuLayoutInfo info in layoutInfos)
            {
                bool vertical = new XYZ(info.StartPoint.X - info.EndPoint.X, info.StartPoint.Y - info.EndPoint.Y, 0).IsZeroLength();
                IEnumerable<XYZ> points = vertical ? new[] { info.StartPoint } : new[] { info.StartPoint, info.EndPoint };
                foreach (XYZ point in points)
                {
                    if (columns.Any(c => Math.Abs(c.LayoutPoint.X - point.X) < 1e-6 && Math.Abs(c.LayoutPoint.Y - point.Y) < 1e-6))
                    {
                        continue;
                    }
                    double bottom = vertical ? Math.Min(info.StartPoint.Z, info.EndPoint.Z) : point.Z;
                    double top = vertical ? Math.Max(info.StartPoint.Z, info.EndPoint.Z) : StoreyTop(doc, point.Z);
                    columns.Add(new GouZaoZhuLayoutInfo
                    {
                        Width = DefaultSize,
                        Length = DefaultSize,
                        Height = (top - bottom) * MmPerFoot,
                        LayoutPoint = new WrapperXYZ(point.X, point.Y, bottom),
                        Angle = vertical ? 0.0 : info.RotationAngle * Math.PI / 180,
                    });
                }
            }
            new GouZaoZhuColumnService(doc, _model).Create(columns);
        }

        /// <summary>The elevation of the level above the height (3 m above it when none is).</summary>
        private static double StoreyTop(Document doc, double z)
        {
            Level above = new FilteredElementCollector(doc).OfClass(typeof(Level)).Cast<Level>()
                .Where(l => l.Elevation > z + 1e-6).OrderBy(l => l.Elevation).FirstOrDefault();
            return above == null ? z + 3000 / MmPerFoot : above.Elevation;
        }

        /// <summary>Angles between points in the plan.</summary>
        private static class Globals
        {
            /// <summary>The angle (radians, from the x axis) of the direction from the first point to the second in plan.</summary>
            public static double PointsAng(XYZ from, XYZ to)
            {
                return Math.Atan2(to.Y - from.Y, to.X - from.X);
            }

            /// <summary>Radians to degrees.</summary>
            public static double PiRadian2Ag(double radian)
            {
                return radian * 180 / Math.PI;
            }
        }
    }

    /// <summary>
    /// Picks the next point of a chain of columns from its start; the point is snapped to the
    /// nearest 45 degrees about the start.
    /// </summary>
    public sealed class RubberBandAngleSnapper : IDisposable
    {
        private readonly UIDocument uidoc;

        public RubberBandAngleSnapper(UIDocument uidoc, XYZ start)
        {
            this.uidoc = uidoc;
            Start = start;
        }

        public XYZ Start { get; set; }

        public RubberBandRay GetRay()
        {
            return new RubberBandRay(uidoc);
        }

        /// <summary>The point at its distance from the start, in the nearest direction of a 45-degree step.</summary>
        public XYZ SnapAngle45(XYZ point)
        {
            double dx = point.X - Start.X, dy = point.Y - Start.Y;
            double length = Math.Sqrt(dx * dx + dy * dy);
            double angle = Math.Round(Math.Atan2(dy, dx) / (Math.PI / 4)) * (Math.PI / 4);
            return new XYZ(Start.X + length * Math.Cos(angle), Start.Y + length * Math.Sin(angle), point.Z);
        }

        public void Dispose()
        {
            uidoc.RefreshActiveView();
        }
    }

    /// <summary>The user's next point of a chain; cancelling ends the chain.</summary>
    public class RubberBandRay
    {
        private readonly UIDocument uidoc;

        public RubberBandRay(UIDocument uidoc)
        {
            this.uidoc = uidoc;
        }

        public bool IsCancelled { get; private set; }

        public RubberBandPoint Project()
        {
            try
            {
                return new RubberBandPoint(uidoc.Selection.PickPoint("请选择构造柱的下一点"));
            }
            catch (Autodesk.Revit.Exceptions.OperationCanceledException)
            {
                IsCancelled = true;
                return new RubberBandPoint(null);
            }
        }
    }

    /// <summary>A picked point, taken to the band's height.</summary>
    public class RubberBandPoint
    {
        private readonly XYZ picked;

        public RubberBandPoint(XYZ picked)
        {
            this.picked = picked;
        }

        public XYZ Evaluate(XYZ bandPoint, bool normalized)
        {
            return picked == null ? bandPoint : new XYZ(picked.X, picked.Y, bandPoint.Z);
        }
    }

    public static class RubberBandExtensions
    {
        /// <summary>The band from the start to the moving end: the view is redrawn for it.</summary>
        public static void RubberBandLine(this UIDocument uidoc, XYZ start, Func<XYZ> end)
        {
            uidoc.RefreshActiveView();
        }
    }
}
