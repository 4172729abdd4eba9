using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.RevitPropertyAdapter
{
    /// <summary>
    /// The readers the exchange (IFC) adapters fill their record with: the element's names and codes,
    /// and its sizes read from its parameters and bounding box in Revit's internal units (feet,
    /// square feet, cubic feet; UnitConvert turns them into millimetres).
    /// </summary>
    public abstract partial class BasePropAdapter
    {
        /// <summary>
        /// The value the reader gives, or the type's default when the reader fails (an element
        /// without the parameter or geometry it reads).
        /// </summary>
        protected static T GetIFC<T>(Func<T> reader)
        {
            try
            {
                return reader();
            }
            catch (Exception)
            {
                return default(T);
            }
        }

        /// <summary>
        /// The text the reader gives; the fallback when it fails or gives no text.
        /// </summary>
        protected static string Check(string fallback, Func<string> reader)
        {
            string value = GetIFC(reader);
            return string.IsNullOrEmpty(value) ? fallback : value;
        }

        /// <summary>
        /// A value as text; empty for none.
        /// </summary>
        protected static string Check(object value)
        {
            return value == null ? string.Empty : Convert.ToString(value);
        }

        /// <summary>
        /// The name of a component kind as the record gives it (its code).
        /// </summary>
        protected static string CreateTypeString(StructType type)
        {
            return type.ToString();
        }

        protected static string CreateTypeString(WallType type)
        {
            return type.ToString();
        }

        /// <summary>
        /// The IFC entity the element is exported as (its "IfcExportAs" parameter); null when unset.
        /// </summary>
        protected static string GetIfcName(IElement f)
        {
            return TextOf(FindParameter(f, "IfcExportAs"));
        }

        /// <summary>
        /// The element's long name: the name of its type (family type).
        /// </summary>
        protected static string GetIfcLongName(IElement f)
        {
            IElement type = TypeOf(f);
            return type == null ? null : type.Name;
        }

        /// <summary>
        /// The element's type name, for the part of the building given.
        /// </summary>
        protected static string GetTypeName(IElement f, string part)
        {
            return part + GetIfcLongName(f);
        }

        /// <summary>
        /// The element's internal name: the part of the building it is built in and its mark.
        /// </summary>
        protected static string GetIntName(IElement f, string part)
        {
            return part + TextOf(f.get_Parameter(BuiltInParameter.ALL_MODEL_MARK));
        }

        /// <summary>
        /// 新建部位: the part of the building the element is built in, the name of its level.
        /// </summary>
        protected string GetXinJianBuWei(IElement f)
        {
            ILevel level = f.LevelId == null ? null : f.Document.GetElement(f.LevelId) as ILevel;
            return level == null ? string.Empty : level.Name;
        }

        /// <summary>
        /// The element's code: its unique id in the model.
        /// </summary>
        protected static string GetComponentCode(IElement f)
        {
            return f.UniqueId;
        }

        /// <summary>
        /// The names of the element's materials, joined by ",".
        /// </summary>
        protected static string GetMaterial(IElement f)
        {
            return string.Join(",", f.GetMaterialIds(false)
                .Select(id => f.Document.GetElement(id))
                .Where(m => m != null)
                .Select(m => m.Name));
        }

        /// <summary>The height of the element: the vertical extent of its bounding box (feet).</summary>
        protected internal static double GetHeight(IElement f)
        {
            IBoundingBoxXYZ box = f.get_BoundingBox(null);
            return box == null ? 0 : box.Max.Z - box.Min.Z;
        }

        /// <summary>The width of the element: its "b" or "宽度" parameter, else the shorter side of its bounding box (feet).</summary>
        protected internal static double GetWidth(IElement f)
        {
            return RawOf(f, "b", "宽度") ?? Sides(f).Min();
        }

        /// <summary>The thickness of the element: its "h" or "厚度" parameter, else the longer side of its bounding box (feet).</summary>
        protected internal static double GetThickness(IElement f)
        {
            return RawOf(f, "h", "厚度") ?? Sides(f).Max();
        }

        /// <summary>The length of the element: its curve's length or "长度" parameter, else the longer side of its bounding box (feet).</summary>
        protected static double GetLength(IElement f)
        {
            IParameter length = f.get_Parameter(BuiltInParameter.CURVE_ELEM_LENGTH);
            return length != null && length.HasValue ? length.AsDouble() : RawOf(f, "长度") ?? Sides(f).Max();
        }

        /// <summary>The element's computed area (square feet); 0 when Revit computes none.</summary>
        protected static double GetArea(IElement f)
        {
            IParameter area = f.get_Parameter(BuiltInParameter.HOST_AREA_COMPUTED);
            return area != null && area.HasValue ? area.AsDouble() : 0;
        }

        /// <summary>The element's computed volume (cubic feet); 0 when Revit computes none.</summary>
        protected static double GetVolume(IElement f)
        {
            IParameter volume = f.get_Parameter(BuiltInParameter.HOST_VOLUME_COMPUTED);
            return volume != null && volume.HasValue ? volume.AsDouble() : 0;
        }

        /// <summary>The element's type element, or null.</summary>
        protected static IElement TypeOf(IElement f)
        {
            IElementId typeId = f == null || f.Document == null ? null : f.GetTypeId();
            return typeId == null ? null : f.Document.GetElement(typeId);
        }

        /// <summary>A parameter's value as text (numbers as Revit shows them); null when it has none.</summary>
        protected static string TextOf(IParameter parameter)
        {
            if (parameter == null || !parameter.HasValue)
            {
                return null;
            }
            return parameter.StorageType == StorageType.String ? parameter.AsString() : parameter.AsValueString();
        }

        /// <summary>The first of the named number parameters the element (or its type) has, in internal units.</summary>
        private static double? RawOf(IElement f, params string[] names)
        {
            foreach (string name in names)
            {
                IParameter parameter = FindParameter(f, name);
                if (parameter != null && parameter.HasValue && parameter.StorageType == StorageType.Double)
                {
                    return parameter.AsDouble();
                }
            }
            return null;
        }

        /// <summary>The two horizontal sides of the element's bounding box (0 and 0 without one).</summary>
        private static IEnumerable<double> Sides(IElement f)
        {
            IBoundingBoxXYZ box = f.get_BoundingBox(null);
            return box == null ? new double[] { 0, 0 } : new[] { box.Max.X - box.Min.X, box.Max.Y - box.Min.Y };
        }
    }
}
