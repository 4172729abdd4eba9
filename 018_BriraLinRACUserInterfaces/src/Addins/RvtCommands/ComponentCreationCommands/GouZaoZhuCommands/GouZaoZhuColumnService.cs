/*
 * Places one Revit column per layout and records each as a project component. The batch Create
 * walks the layouts, reports progress and keeps only the columns that were made. The single Create
 * resolves a type and a level, then places and turns the column. Stand sets its base and top
 * offsets, and Register files it under a component define and its parent wall. LastError is shared
 * across calls and only the batch overload clears it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.Models;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.GouZaoZhuCommands
{
    /// <summary>
    /// Makes the constructional columns (构造柱) laid out: a column of the model's column family,
    /// of the type of the layout's size (made from the family's first type when the model has
    /// none), at the layout point turned to the wall, from the level (plus the bottom offset) up by
    /// the height; each column is the project's 构造柱 component (its define named by the rule's
    /// code, else by its size) on its wall's layer, under the wall's component. Runs inside the
    /// caller's transaction.
    /// </summary>
    public class GouZaoZhuColumnService
    {
        /// <summary>
        /// Layout sizes are in millimetres, while Revit stores lengths in feet, so every size is
        /// divided by this before it is set.
        /// </summary>
        private const double MmPerFoot = 304.8;

        private readonly Document _document;
        private readonly IRevitModel _model;

        public GouZaoZhuColumnService(Document document, IRevitModel model)
        {
            _document = document;
            _model = model;
        }

        /// <summary>Why the last column could not be made; null when all were.</summary>
        public string LastError { get; private set; }

        public IList<ModelInstance> Create(IEnumerable<GouZaoZhuLayoutInfo> infos, Action<int, int, string> progress = null)
        {
            var list = infos.ToList();
            var made = new List<ModelInstance>();
            // Cleared once per batch, so afterwards it holds the reason for the last failure in
            // this run only.
            LastError = null;
            for (int i = 0; i < list.Count; i++)
            {
                progress?.Invoke(i + 1, list.Count, "布置构造柱");
                // A null column means LastError was set; that layout is skipped and the others
                // still run.
                ModelInstance column = Create(list[i]);
                if (column != null)
                {
                    made.Add(column);
                }
            }
            return made;
        }

        public ModelInstance Create(GouZaoZhuLayoutInfo info)
        {
            // A type chosen on the layout wins; otherwise one is found or made by size.
            FamilySymbol symbol = info.GzFamilySymbol ?? SymbolOf(info.Width, info.Length);
            if (symbol == null)
            {
                LastError = "模型中没有可用的柱族, 未布置构造柱.";
                return null;
            }
            if (!symbol.IsActive)
            {
                // Revit needs a type to be active before instances of it can be placed.
                symbol.Activate();
            }
            ModelInstance wall = info.ParentWall;
            Element wallElement = wall == null || wall.RvtId == null ? null : _document.GetElement(wall.RvtId);
            // The wall's own level is preferred; without a resolvable wall the level is taken from
            // the layout point's height.
            Level level = (wallElement == null ? null : _document.GetElement(wallElement.LevelId) as Level) ?? LevelBelow(info.LayoutPoint.Z);
            if (level == null)
            {
                LastError = "模型中没有标高, 未布置构造柱.";
                return null;
            }
            // The point's Z is replaced by the level's elevation because height is carried by the
            // offsets that Stand sets.
            var point = new XYZ(info.LayoutPoint.X, info.LayoutPoint.Y, level.Elevation);
            FamilyInstance column = _document.Create.NewFamilyInstance(point, symbol, level, StructuralType.Column);
            // Turning the column about its vertical axis is skipped for angles that are
            // effectively zero.
            if (Math.Abs(info.Angle) > 1e-9)
            {
                ElementTransformUtils.RotateElement(_document, column.Id, Line.CreateBound(point, point + XYZ.BasisZ), info.Angle);
            }
            Stand(column, info, level);
            return Register(column, info, level);
        }

        /// <summary>The column stands from the level plus the layout's bottom offset up by its height (mm).</summary>
        internal void Stand(FamilyInstance column, GouZaoZhuLayoutInfo info, Level level)
        {
            Set(column, BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM, info.ButtomOffset / MmPerFoot);
            Parameter top = column.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM);
            if (top != null && !top.IsReadOnly)
            {
                top.Set(level.Id);
            }
            // The top level is the base level, so the top offset is the bottom plus the height.
            // For example, bottom 0 and height 3000 gives 3000 / 304.8 ≈ 9.84 ft.
            Set(column, BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM, (info.ButtomOffset + info.Height) / MmPerFoot);
        }

        internal ModelInstance Register(FamilyInstance column, GouZaoZhuLayoutInfo info, Level level)
        {
            IModelComponentManager components = _model == null ? null : _model.ModelComponentManager;
            if (components == null)
            {
                // Without a component manager the column is returned bare, with no define.
                return new ModelInstance(column.UniqueId, null);
            }
            ModelInstance wall = info.ParentWall;
            // The wall's define fixes the layer. With no wall, the layer comes from the level and
            // may be Guid.Empty.
            Guid layerId = wall != null && wall.ComponentDef != null ? wall.ComponentDef.LayerId : LayerOf(level);
            string name = string.IsNullOrEmpty(info.BianHao) ? TypeName(info.Width, info.Length) : info.BianHao;
            ModelDefine define = components.GetComponentDefine(layerId, name);
            // A define of the same name on that layer is reused only if it is a 构造柱 define;
            // otherwise a new one is created and added.
            if (define == null || define.TypeId != ComponentType.GouZaoZhu)
            {
                define = components.CreateComponentDefine(name, layerId, ComponentType.GouZaoZhu, info.Material ?? string.Empty);
                components.AddComponentDefine(define);
            }
            ModelInstance component = components.CreateComponentInstance(column.UniqueId, define);
            component.Name = name;
            if (wall != null)
            {
                component.SetParent(wall);
                // The list is created here so AddChild has somewhere to store the id.
                if (wall.ChildrenIds == null)
                {
                    wall.ChildrenIds = new List<Guid>();
                }
                wall.AddChild(component);
            }
            components.AddComponentInstance(component);
            return component;
        }

        private Guid LayerOf(Level level)
        {
            // Project layers are matched by their RvtId string against the level's integer id.
            var layer = _model == null ? null : _model.ProjLayerMgr.Layers.FirstOrDefault(l => l.RvtId == level.Id.IntegerValue.ToString());
            return layer == null ? Guid.Empty : layer.Id;
        }

        public static string TypeName(string width, string length)
        {
            // For example, width "240" and length "240" give "构造柱 240x240"; a null part becomes
            // empty.
            return "构造柱 " + (width ?? "") + "x" + (length ?? "");
        }

        /// <summary>The model's column type of the size, else one made from the first column type.</summary>
        internal FamilySymbol SymbolOf(string width, string length)
        {
            var symbols = new FilteredElementCollector(_document).OfClass(typeof(FamilySymbol)).Cast<FamilySymbol>()
                .Where(s => s.Category != null && (s.Category.Id.IntegerValue == (int)BuiltInCategory.OST_StructuralColumns
                    || s.Category.Id.IntegerValue == (int)BuiltInCategory.OST_Columns)).ToList();
            string name = TypeName(width, length);
            FamilySymbol existing = symbols.FirstOrDefault(s => s.Name == name);
            // This returns null when the model has no column types at all, and Create then reports
            // the error.
            if (existing != null || symbols.Count == 0)
            {
                return existing;
            }
            // A new type is copied from the first column type, and only the size parameters are
            // set on it.
            var made = symbols[0].Duplicate(name) as FamilySymbol;
            if (made != null)
            {
                SetMm(made, new[] { "b", "宽度", "Width" }, width);
                SetMm(made, new[] { "h", "深度", "Depth" }, length);
            }
            return made;
        }

        private static void SetMm(Element element, string[] names, string mm)
        {
            double value;
            // Text that won't parse leaves the copied type's size unchanged.
            if (!double.TryParse(mm, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return;
            }
            // The first writable parameter among the alternative names gets the value.
            Parameter parameter = names.Select(element.LookupParameter).FirstOrDefault(p => p != null && !p.IsReadOnly);
            if (parameter != null)
            {
                parameter.Set(value / MmPerFoot);
            }
        }

        private static void Set(Element element, BuiltInParameter id, double value)
        {
            Parameter parameter = element.get_Parameter(id);
            if (parameter != null && !parameter.IsReadOnly)
            {
                parameter.Set(value);
            }
        }

        private Level LevelBelow(double z)
        {
            var levels = new FilteredElementCollector(_document).OfClass(typeof(Level)).Cast<Level>().OrderBy(l => l.Elevation).ToList();
            // This takes the highest level at or below z, else the lowest level. With levels at 0,
            // 10 and 20 ft, z = 15 gives 10 and z = -5 gives 0.
            return levels.LastOrDefault(l => l.Elevation <= z + 1e-6) ?? levels.FirstOrDefault();
        }
    }
}
