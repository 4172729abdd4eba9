using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Enum;
using BriraLin.RAC.Core.DB.Misc;
using BriraLin.RAC.Core.DB.ProjectDataEntity;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.RevitUtilities;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.ParameterCalculators
{
    /// <summary>
    /// 工程参数规则计算器基类. A project parameter rule classifies a component by floor height, floor
    /// number or number of floors (its RuleValue: A, B, C); when the component's measure exceeds the
    /// rule's threshold the rule sets its value (Parameter). The face-range calculators apply a rule
    /// set with named values (its Parameters, by cell) to the faces of the component the rule is
    /// applied to: what they count face by face goes to the rule (RuleParaValue, RangeResult) or,
    /// through an export formula, to the result.
    /// </summary>
    public abstract partial class BaseParameterCalculator
    {
        private const double FeetToMeter = 0.3048;

        private readonly ComponentDatabase m_database = new ComponentDatabase();
        private IDictionary<string, string> m_cells = new Dictionary<string, string>();

        /// <summary>
        /// The side of the face last exported.
        /// </summary>
        protected OUTC_Type OUTC;

        /// <summary>
        /// The faces of the component the rule is applied to.
        /// </summary>
        protected List<IFace> Faces { get; private set; }

        /// <summary>
        /// The sides the rule selects (its SelDSBW value, numbers apart by commas).
        /// </summary>
        protected IList<int> SelDSBW { get; private set; }

        protected ComponentDatabase Database
        {
            get { return m_database; }
        }

        protected BaseParameterCalculator()
        {
            Faces = new List<IFace>();
            SelDSBW = new List<int>();
        }

        /// <summary>
        /// Applies the rule to the component being calculated and gives its value to the result.
        /// </summary>
        public bool Calculate(ProjectParameterRuleItem rule, InterResult result, CalculatorOptions options)
        {
            return Get(rule, result, options, FinishActions.ScalarActions);
        }

        #region 规则分类

        /// <summary>
        /// Applies the rule to the component being calculated: false when the component's measure does
        /// not exceed the threshold (the rule's value is then 0 and the result is left as it is);
        /// else the rule's value is finished into the result.
        /// </summary>
        protected bool Get(ProjectParameterRuleItem rule, InterResult result, CalculatorOptions options, FinishActions finish)
        {
            if (options != null && options.CurrentInstance != null)
            {
                rule.Component = options.CurrentInstance;
            }
            var applies = GetRuleMeasure(rule.RuleValue, rule.Component) > rule.Threshold;
            rule.RuleParaValue = applies ? rule.Parameter : 0.0;
            if (!applies)
            {
                return false;
            }
            switch (finish)
            {
                case FinishActions.ScalarActions:
                    result.Value = rule.RuleParaValue;
                    break;
            }
            return true;
        }

        /// <summary>
        /// The first kind of rule calculation: the classification rule, its value as the result's.
        /// </summary>
        protected bool calcType1(ProjectParameterRuleItem rule, InterResult result, CalculatorOptions options)
        {
            return Get(rule, result, options, FinishActions.ScalarActions);
        }

        /// <summary>
        /// The measure a rule classifies by: A the component's height (m), B the number of the floor
        /// it stands on, C the number of floors of the building; 0 for none.
        /// </summary>
        private static double GetRuleMeasure(SelIndex ruleValue, ModelInstance component)
        {
            var element = component == null ? null : component.Element;
            if (element == null)
            {
                return 0.0;
            }
            switch (ruleValue)
            {
                case SelIndex.A:
                    var box = element.get_BoundingBox(null);
                    return box == null ? 0.0 : (box.Max.Z - box.Min.Z) * FeetToMeter;
                case SelIndex.B:
                    var elevations = Levels(element).Select(level => level.Elevation).ToList();
                    var own = GetLevelElevation(element);
                    return own.HasValue ? elevations.Count(e => e <= own.Value + 1.0e-6) : 0.0;
                case SelIndex.C:
                    return Levels(element).Count();
                default:
                    return 0.0;
            }
        }

        private static IEnumerable<ILevel> Levels(IElement element)
        {
            return element.Document == null ? Enumerable.Empty<ILevel>() : element.Document.GetAllElements().OfType<ILevel>();
        }

        /// <summary>
        /// The elevation of the element's level; without one, that of its foot.
        /// </summary>
        private static double? GetLevelElevation(IElement element)
        {
            var level = element.LevelId == null || element.Document == null ? null : element.Document.GetElement(element.LevelId) as ILevel;
            if (level != null)
            {
                return level.Elevation;
            }
            var box = element.get_BoundingBox(null);
            return box == null ? (double?)null : box.Min.Z;
        }

        #endregion

        #region 规则值

        /// <summary>
        /// Takes up the rule for the calculation: its named values, the faces of its component; the
        /// rule's value and ranges start empty.
        /// </summary>
        protected void ApplyProjectParameterRuleItem(ProjectParameterRuleItem rule)
        {
            m_cells = new Dictionary<string, string>();
            foreach (var parameter in rule.Parameters.Where(p => p != null && !string.IsNullOrEmpty(p.Name)))
            {
                m_cells[parameter.Name] = parameter.Value;
            }
            rule.RuleParaValue = 0.0;
            rule.RangeResult.Clear();
            var solid = rule.Component == null ? null : rule.Component.Solid;
            Faces = solid == null ? new List<IFace>() : solid.Faces.Cast<IFace>().ToList();
            SelDSBW = (Cell("SelDSBW") ?? string.Empty).Split(',')
                .Select(s => s.Trim()).Where(s => s.Length > 0)
                .Select(s => int.Parse(s, CultureInfo.InvariantCulture)).ToList();
            OUTC = OUTC_Type.SIDE;
        }

        /// <summary>
        /// The rule's value of the named cell; null when the rule has none.
        /// </summary>
        protected string Cell(string name)
        {
            string value;
            return m_cells.TryGetValue(name, out value) ? value : null;
        }

        protected bool HasCell(string name)
        {
            return !string.IsNullOrEmpty(Cell(name));
        }

        protected double D7 { get { return Database.GetFloat(Cell("D7")); } }
        protected double D10 { get { return Database.GetFloat(Cell("D10")); } }
        protected double D11 { get { return Database.GetFloat(Cell("D11")); } }
        protected double D12 { get { return Database.GetFloat(Cell("D12")); } }
        protected double D16 { get { return Database.GetFloat(Cell("D16")); } }
        protected double D17 { get { return Database.GetFloat(Cell("D17")); } }
        protected double D19 { get { return Database.GetFloat(Cell("D19")); } }
        protected double D21 { get { return Database.GetFloat(Cell("D21")); } }

        #endregion

        #region 按面计算

        /// <summary>
        /// The faces the selector picks.
        /// </summary>
        protected List<IFace> SelectFaceRange(ProjectParameterRuleItem rule, IEnumerable<IFace> faces, Func<IFace, bool> select)
        {
            return faces.Where(select).ToList();
        }

        /// <summary>
        /// Counts each face into the rule's value, recording its range and side.
        /// </summary>
        protected void FaceRangeRes(ProjectParameterRuleItem rule, IEnumerable<IFace> faces, double range, double side, Func<IFace, double> value)
        {
            foreach (var face in faces.ToList())
            {
                rule.RuleParaValue += value(face);
                rule.RangeResult.Add(range);
                rule.RangeResult.Add(side);
            }
        }

        /// <summary>
        /// The same, with the range given by a value of the rule.
        /// </summary>
        protected void FaceRangeRes(ProjectParameterRuleItem rule, IEnumerable<IFace> faces, RuleParameter range, double side, Func<IFace, double> value)
        {
            FaceRangeRes(rule, faces, Database.GetFloat(range == null ? null : range.Value), side, value);
        }

        /// <summary>
        /// Counts the level faces facing the given way that lie within rangeLimit (m) above the
        /// foot of the faces, as FaceRangeRes does.
        /// </summary>
        protected void HorizontalFaceRangeRes(ProjectParameterRuleItem rule, IEnumerable<IFace> faces, double rangeLimit, double range, double side,
            SubTypeFace subType, IList<int> sides, Func<IFace, double> value)
        {
            var all = faces.ToList();
            var foot = all.Select(Elevation).DefaultIfEmpty(0.0).Min();
            var level = all.Where(face =>
            {
                var normal = FaceUtils.GetFaceCenterPointNormal(face);
                return normal != null && (subType == SubTypeFace.Up ? normal.Z : -normal.Z) > 1.0 - 1.0e-4;
            });
            FaceRangeRes(rule, level.Where(face => (Elevation(face) - foot) * FeetToMeter <= rangeLimit), range, side, value);
        }

        private static double Elevation(IFace face)
        {
            var box = face.GetBoundingBox();
            var point = box == null ? null : face.Evaluate(box.Min.Add(box.Max).Divide(2));
            return point == null ? 0.0 : point.Z;
        }

        /// <summary>
        /// Works out the export formula on the face (or other input) and adds its value to the result
        /// as a sub result on the face's side.
        /// </summary>
        protected double InvokeExportFormula(ProjectParameterRuleItem rule, InterResult result, MethodParam param, Func<MethodParam, double> formula,
            CalculatorOptions options)
        {
            var value = formula(param);
            var faceParam = param as FaceMethodParam;
            if (faceParam != null && faceParam.Face != null)
            {
                OUTC = (OUTC_Type)(int)FaceUtils.GetFaceDirection(faceParam.Face);
            }
            result.SubItems.Add(new InterResult(value) { Outc = OUTC });
            result.Value += value;
            return value;
        }

        #endregion
    }
}
