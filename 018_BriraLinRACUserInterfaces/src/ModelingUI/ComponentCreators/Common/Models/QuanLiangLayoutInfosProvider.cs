using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BriraLin.RAC.Core.AutoLayoutDatas;
using BriraLin.RAC.Core.DataContract.AutoLayoutDataContract;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Service;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.QuanLiangCreators.Models;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Models
{
    /// <summary>
    /// Lays ring beams (圈梁) out on the project's walls by its rules: a wall gets one beam along its
    /// location line with the top of the beam at the top of the wall, sized and coded by the first
    /// rule whose wall-thickness range holds the wall's thickness (see RuleRange). The beam is as
    /// wide as the rule's width (a number, or W, W+n, W-n of the wall thickness W; empty is W) and as
    /// high as the rule's height; a rule without a height lays nothing out.
    /// </summary>
    public class QuanLiangLayoutInfosProvider
    {
        private readonly BaseCommonProvider _provider;

        public QuanLiangLayoutInfosProvider(BaseCommonProvider provider)
        {
            _provider = provider;
            SelectedLayers = new List<Layer>();
        }

        /// <summary>
        /// The layers to lay out (选择层); all layers when none is selected.
        /// </summary>
        public IList<Layer> SelectedLayers { get; set; }

        /// <summary>
        /// Why the last layout left walls without a beam (their thicknesses); null when it left
        /// none.
        /// </summary>
        public string NotContainedWallRuleText { get; private set; }

        /// <summary>
        /// The beams of the last layout.
        /// </summary>
        public IList<QuanLiangLayoutInfo> LastLayoutInfos { get; private set; }

        /// <summary>
        /// Lays beams out on every wall of the selected layers: count is how many walls got a beam,
        /// notContainedWallCount how many no rule covered.
        /// </summary>
        public IList<QuanLiangLayoutInfo> AutoLayout(out int notContainedWallCount, out int count)
        {
            return Layout(WallsToLayOut(), out notContainedWallCount, out count);
        }

        /// <summary>
        /// Lays beams out on the given walls (null: as AutoLayout does).
        /// </summary>
        public IList<QuanLiangLayoutInfo> ManualLayout(IList<IWall> wallList)
        {
            IEnumerable<ModelInstance> walls = WallsToLayOut();
            if (wallList != null)
            {
                var ids = new HashSet<string>(wallList.Where(w => w != null).Select(w => w.UniqueId));
                walls = walls.Where(w => ids.Contains(w.Instance.UniqueId));
            }
            int notContained, count;
            return Layout(walls, out notContained, out count);
        }

        /// <summary>
        /// The range of wall thicknesses (mm, both ends included) the rule covers: rule one from
        /// its first value to its second, rule three from its second to its first, rule two and the
        /// special rule its first value only; a rule of no kind its WallThickMore..WallThickLess.
        /// </summary>
        public static Tuple<double, double> RuleRange(QuanLiangRuleData rule)
        {
            switch (rule.WallThickRuleType)
            {
                case WallRuleType.LessEqualThan:
                    return Tuple.Create(rule.WallThickParameterOne, rule.WallThickParameterTwo);
                case WallRuleType.GreatEqualThan:
                    return Tuple.Create(rule.WallThickParameterTwo, rule.WallThickParameterOne);
                case WallRuleType.AutoEqualWallThick:
                case WallRuleType.Special:
                    return Tuple.Create(rule.WallThickParameterOne, rule.WallThickParameterOne);
                default:
                    return Tuple.Create(rule.WallThickMore, rule.WallThickLess);
            }
        }

        /// <summary>
        /// The beam width the rule gives a wall of that thickness (mm): a number, or W, W+n, W-n of
        /// the thickness W; empty gives W. Null when the width is none of these.
        /// </summary>
        public static double? BeamWidth(QuanLiangRuleData rule, double wallThickness)
        {
            string text = (rule.Width ?? string.Empty).Replace(" ", string.Empty).ToUpperInvariant();
            if (text.Length == 0 || text == "W")
            {
                return wallThickness;
            }
            double value;
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return value;
            }
            if (text.StartsWith("W") && double.TryParse(text.Substring(1), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return wallThickness + value;
            }
            return null;
        }

        /// <summary>
        /// The beam height of the rule (mm); null when it has none.
        /// </summary>
        public static double? BeamHeight(QuanLiangRuleData rule)
        {
            double value;
            return double.TryParse(rule.Height, NumberStyles.Float, CultureInfo.InvariantCulture, out value) && value > 0 ? (double?)value : null;
        }

        private IEnumerable<ModelInstance> WallsToLayOut()
        {
            IList<Layer> layers = SelectedLayers ?? new List<Layer>();
            return layers.Count == 0
                ? _provider.GetAllQiTiWallsInLayer(null)
                : layers.SelectMany(l => _provider.GetAllQiTiWallsInLayer(l)).Distinct().ToList();
        }

        private IList<QuanLiangLayoutInfo> Layout(IEnumerable<ModelInstance> walls, out int notContainedWallCount, out int count)
        {
            IList<QuanLiangRuleData> rules = _provider.QuanLiangRuleDatasProvider.GetSelectedLayerQuanLiangRuleDatas("All");
            var infos = new List<QuanLiangLayoutInfo>();
            var notContained = new SortedSet<double>();
            notContainedWallCount = 0;
            count = 0;
            foreach (ModelInstance wall in walls)
            {
                double thickness = _provider.GetWallWidth(wall);
                QuanLiangRuleData rule = rules.FirstOrDefault(r => Covers(r, thickness));
                if (rule == null)
                {
                    notContainedWallCount++;
                    notContained.Add(thickness);
                    continue;
                }
                count++;
                infos.Add(new QuanLiangLayoutInfo
                {
                    Parent = wall,
                    WallWidth = thickness,
                    JieKuan = Format(BeamWidth(rule, thickness).Value),
                    JieGao = Format(BeamHeight(rule).Value),
                    Material = rule.Material,
                    BianHao = rule.BianHao,
                    LayoutType = QuanLiangLayoutType.Normal,
                    LayoutCurve = AtTop(wall),
                });
            }
            NotContainedWallRuleText = notContained.Count == 0 ? null
                : string.Format("墙厚为{0}mm的墙不在任何圈梁布置规则内.", string.Join("、", notContained.Select(Format)));
            LastLayoutInfos = infos;
            return infos;
        }

        private static bool Covers(QuanLiangRuleData rule, double thickness)
        {
            Tuple<double, double> range = RuleRange(rule);
            const double tolerance = 0.5;
            return range.Item1 - tolerance <= thickness && thickness <= range.Item2 + tolerance
                && BeamWidth(rule, thickness) > 0 && BeamHeight(rule) != null;
        }

        /// <summary>
        /// The wall's location line raised to the top of the wall.
        /// </summary>
        private ICurve AtTop(ModelInstance wall)
        {
            ICurve curve = wall.LocationCurve;
            IBoundingBoxXYZ box = wall.Instance.get_BoundingBox(null);
            double rise = box.Max.Z - curve.GetEndPoint(0).Z;
            return _provider.CreationApplication.NewTransformTranslation(new XYZ(0.0, 0.0, rise)) is ITransform move
                ? curve.CreateTransformed(move) : curve;
        }

        private static string Format(double mm)
        {
            return Math.Round(mm, 1).ToString(CultureInfo.InvariantCulture);
        }
    }
}
