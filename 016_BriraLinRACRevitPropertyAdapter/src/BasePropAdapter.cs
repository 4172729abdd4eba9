using System;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Text.RegularExpressions;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.RevitPropertyAdapter
{
    /// <summary>
    /// Base of the Revit property adapters: reads a component's property from the parameters of its
    /// Revit element. Revit keeps lengths in feet, areas in square feet and volumes in cubic feet;
    /// the properties hold millimetres, square metres and cubic metres.
    /// </summary>
    public abstract partial class BasePropAdapter
    {
        private const double MillimetresPerFoot = 304.8;
        private const double SquareMetresPerSquareFoot = 0.09290304;
        private const double CubicMetresPerCubicFoot = 0.028316846592;

        /// <summary>
        /// The property definitions (name and code of each property of each component type).
        /// </summary>
        [Import]
        public IComponentGroupManager ComponentGroupManager { get; set; }

        /// <summary>
        /// The property this adapter is exported for, read from the element's parameter that carries
        /// the property's name (or else its code), on the element or else on its type. Null when the
        /// element, the definition or the parameter is missing, or the parameter holds no value.
        /// </summary>
        public virtual TranslateProperty GetComponentProp(IElement f)
        {
            ComponentExportAttribute key = (ComponentExportAttribute)Attribute.GetCustomAttribute(GetType(), typeof(ComponentExportAttribute));
            PropertyItem item = f == null || key == null ? null : ComponentGroupManager.GetProperty(key.ComponentType, key.Code);
            if (item == null)
            {
                return null;
            }
            IParameter parameter = FindParameter(f, item.Name) ?? FindParameter(f, item.Code);
            if (parameter == null || !parameter.HasValue)
            {
                return null;
            }
            return new TranslateProperty(item.Code)
            {
                Name = item.Name,
                Text = parameter.StorageType == StorageType.String ? parameter.AsString() : parameter.AsValueString(),
                Value = ParameterValue(parameter)
            };
        }

        /// <summary>
        /// The number the named parameter holds (lengths in millimetres); 0 when it is missing.
        /// ci, ca, cj and ck read alike.
        /// </summary>
        protected double ci(IElement f, string name)
        {
            IParameter parameter = FindParameter(f, name);
            return parameter == null || !parameter.HasValue ? 0 : ParameterValue(parameter);
        }

        protected double ca(IElement f, string name)
        {
            return ci(f, name);
        }

        protected double cj(IElement f, string name)
        {
            return ci(f, name);
        }

        protected double ck(IElement f, string name)
        {
            return ci(f, name);
        }

        /// <summary>
        /// 离地高度: the height of the element's bottom above its level, in millimetres; null when
        /// the element has no bounding box.
        /// </summary>
        protected TranslateProperty GetLdg(IElement f)
        {
            IBoundingBoxXYZ box = f == null ? null : f.get_BoundingBox(null);
            if (box == null)
            {
                return null;
            }
            ILevel level = f.LevelId == null ? null : f.Document.GetElement(f.LevelId) as ILevel;
            double bottom = box.Min.Z - (level == null ? 0 : level.Elevation);
            return new TranslateProperty("LDG") { Name = "离地高度", Value = bottom * MillimetresPerFoot };
        }

        /// <summary>
        /// The named parameter of the element, or else of its type; null when neither has it.
        /// </summary>
        protected static IParameter FindParameter(IElement f, string name)
        {
            if (f == null || string.IsNullOrEmpty(name))
            {
                return null;
            }
            IParameter parameter = f.get_Parameter(name);
            if (parameter == null && f.Document != null)
            {
                IElementId typeId = f.GetTypeId();
                IElement type = typeId == null ? null : f.Document.GetElement(typeId);
                parameter = type == null ? null : type.get_Parameter(name);
            }
            return parameter;
        }

        /// <summary>
        /// A parameter's number: lengths in millimetres, areas in square metres, volumes in cubic
        /// metres, other numbers as they are; text gives the first number it holds (C30 gives 30).
        /// </summary>
        protected static double ParameterValue(IParameter parameter)
        {
            switch (parameter.StorageType)
            {
                case StorageType.Double:
                    double value = parameter.AsDouble();
                    switch (parameter.Definition == null ? ParameterType.Invalid : parameter.Definition.ParameterType)
                    {
                        case ParameterType.Length:
                            return value * MillimetresPerFoot;
                        case ParameterType.Area:
                            return value * SquareMetresPerSquareFoot;
                        case ParameterType.Volume:
                            return value * CubicMetresPerCubicFoot;
                        default:
                            return value;
                    }
                case StorageType.Integer:
                    return parameter.AsInteger();
                case StorageType.String:
                    Match number = Regex.Match(parameter.AsString() ?? string.Empty, @"-?\d+(\.\d+)?");
                    return number.Success ? double.Parse(number.Value, CultureInfo.InvariantCulture) : 0;
                default:
                    return 0;
            }
        }
    }
}
