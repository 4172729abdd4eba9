using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BriraLin.Framework;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Modeling.Core.ComponentShows.Core;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Modeling.Core.Tools
{
    /// <summary>
    /// The names of the define items and materials the mould creator reads: the material, the
    /// fitting material of a steel-pipe (钢管) mould, the fourth item, a material-and-spec id, and
    /// the connection kinds (three-, four-, five-way) a width list may hold.
    /// </summary>
    public static class DefineStrings
    {
        public const string RAC_MATERIAL = "材质";
        public const string RAC_MATERIAL_FITTING_GUANG_HJL = "钢管";
        public const string FORTH_ITEM = "Forth";
        public const string LPT_GUANG_HJL_BH = "钢管";
        public const string RAC_CURVE_CONNECT_SAN = "三通";
        public const string RAC_CURVE_CONNECT_SI = "四通";
        public const string RAC_CURVE_CONNECT_WU = "五通";
    }

    /// <summary>
    /// The mould creator's reckonings over defines: values cast, the fitting of a component,
    /// the kinds of moulds (收放: ones that close a run, masters and their opponents).
    /// </summary>
    public static class Utiilty
    {
        /// <summary>
        /// One millimetre in feet (the model's length unit).
        /// </summary>
        public const double OneMm2FeishuRate = 1 / 304.8;

        /// <summary>
        /// A value (or a define item's) as another type; the default when it has none.
        /// </summary>
        public static TOut ExtremCast<TIn, TOut>(object value)
        {
            var item = value as DefineItem<TIn>;
            if (item != null)
            {
                if (!item.HasValue) return default(TOut);
                value = item.Value;
            }
            return value == null ? default(TOut) : (TOut)Convert.ChangeType(value, typeof(TOut), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The element of the component the mould fits (its show in the model) for a work step.
        /// </summary>
        public static IElement GetDofFitting(ModelInstance model, IComponentShow show, string workStep)
        {
            return show == null ? null : show.Show(model);
        }

        public static bool IsShouFanComponent(ModelDefine define)
        {
            return define != null && (define.BIMComponentDefine.SencondItem ?? string.Empty).StartsWith("收放", StringComparison.Ordinal);
        }

        /// <summary>
        /// The master of a pair of 收放 moulds (the one whose second item ends 主).
        /// </summary>
        public static bool IsMasterShouFanComponent(ModelDefine define)
        {
            return IsShouFanComponent(define) && define.BIMComponentDefine.SencondItem.EndsWith("主", StringComparison.Ordinal);
        }

        /// <summary>
        /// The second item of the other mould of the pair.
        /// </summary>
        public static string GetOpponentSencondItem(ModelDefine define)
        {
            string item = define == null ? null : define.BIMComponentDefine.SencondItem;
            if (string.IsNullOrEmpty(item)) return item;
            return item.EndsWith("主", StringComparison.Ordinal) ? item.Substring(0, item.Length - 1) + "从" : item.Substring(0, item.Length - 1) + "主";
        }

        /// <summary>
        /// The round (the fifth item) a mould goes with.
        /// </summary>
        public static DefineItem<int> GetRoundFromModelDefine(ModelDefine define)
        {
            return define == null ? new DefineItem<int>(false, 0) : define.Fifth;
        }
    }

    /// <summary>
    /// Directions of the moulds.
    /// </summary>
    public static class TransUtiilty
    {
        /// <summary>
        /// The plan direction at an angle (degrees) from the X axis.
        /// </summary>
        public static XYZ GetJiaoDuDreciton(int degrees)
        {
            double angle = degrees * Math.PI / 180;
            return new XYZ(Math.Cos(angle), Math.Sin(angle), 0);
        }
    }

    /// <summary>
    /// The project's defines looked up by their items.
    /// </summary>
    public static class ModelDefineTableHelper
    {
        /// <summary>
        /// The active project's defines that have the items the given define was set with, and
        /// whose items match the condition (item = 'value', joined by and).
        /// </summary>
        public static IEnumerable<ModelDefine> FetchEquals(ComponentDefine define, string whereClause)
        {
            var manager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
            var model = manager == null ? null : manager.ActiveRevitModel;
            if (model == null) return new List<ModelDefine>();
            var conditions = (whereClause ?? string.Empty).Split(new[] { " and ", " AND " }, StringSplitOptions.RemoveEmptyEntries)
                .Select(c => c.Split('='))
                .Where(c => c.Length == 2)
                .Select(c => new KeyValuePair<string, string>(c[0].Trim(), c[1].Trim().Trim('\'')))
                .ToList();
            string forth = define.GetDefine(DefineStrings.FORTH_ITEM);
            return model.ModelComponentManager.GetAllComponentDefines()
                .Where(d => forth == null || d.BIMComponentDefine.GetDefine(DefineStrings.FORTH_ITEM) == forth)
                .Where(d => conditions.All(c => d.BIMComponentDefine.GetDefine(c.Key) == c.Value))
                .ToList();
        }
    }
}

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuanMoCreators.Models
{
    /// <summary>
    /// The other half of a mould's information: where it goes (on a curve of its component, at a
    /// point, its direction), the curve and its changes, its component and the define it is made of.
    /// </summary>
    public partial class ZhuanMoInformation
    {
        /// <summary>
        /// Whether it was located, the curve it lies on, and its point.
        /// </summary>
        public Tuple<bool, ICurve, XYZ> Location { get; set; }

        public XYZ DirectionVector { get; set; }

        /// <summary>
        /// Whether it sits at the curve's first end (none while that is unknown).
        /// </summary>
        public bool? First { get; set; }

        public bool IsCurveReversed { get; set; }

        public bool CurvesIsChanged { get; set; }

        /// <summary>
        /// The line it runs along, and that line's element.
        /// </summary>
        public ILine Curve { get; set; }

        public Autodesk.Revit.DB.ElementId CurveId { get; set; }

        /// <summary>
        /// Its distances from the curve's ends.
        /// </summary>
        public double DistanceA { get; set; }

        public double DistanceB { get; set; }

        /// <summary>
        /// The work step (工序) it is made in.
        /// </summary>
        public string GongXuType { get; set; }

        /// <summary>
        /// The component it is made for, the mould component, and the show of the component made.
        /// </summary>
        public ZhuanMoDefinition Definition { get; set; }

        public ModelInstance ZhuanMoInstance { get; set; }

        public CreatingComponent CreatingComponentInstance { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// The component a mould is made for, with the id of the component instance it belongs to.
    /// </summary>
    public class ZhuanMoDefinition : ModelInstance
    {
        public DefineItem<string> TheComponentInstanceID { get; set; }
    }

    /// <summary>
    /// The component being made: its id, and how a component is shown in the model (its element).
    /// </summary>
    public class CreatingComponent : IComponentShow
    {
        public CreatingComponent(ModelInstance instance)
        {
            Instance = instance;
        }

        public ModelInstance Instance { get; private set; }

        public Guid GUID
        {
            get { return Instance.Id; }
        }

        public IElement Show(ModelInstance modelInstance)
        {
            var manager = MefContainer.Container == null ? null : MefContainer.Container.GetExportedValueOrDefault<IRevitModelManager>();
            var model = manager == null ? null : manager.ActiveRevitModel;
            return model == null ? null : model.ModelComponentManager.GetRevitElement(modelInstance);
        }
    }
}
