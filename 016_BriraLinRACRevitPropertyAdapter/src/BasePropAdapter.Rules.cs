using System;
using System.Globalization;
using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.RevitPropertyAdapter
{
    /// <summary>
    /// The readings the rule adapters (断桥, 金属幕墙 ...) combine: named parameters and the section area.
    /// </summary>
    public abstract partial class BasePropAdapter
    {
        /// <summary>The number the named parameter holds (as ci reads it); 0 when it is missing.</summary>
        protected double FS(IElement f, string name)
        {
            return ci(f, name);
        }

        /// <summary>The sum of the numbers the named parameters hold (missing ones count 0).</summary>
        protected double ZFS(IElement f, params string[] names)
        {
            return names.Sum(name => ci(f, name));
        }

        /// <summary>The element's section: the area of its down-facing faces, in square metres.</summary>
        protected static double GetSectionFaceArea(IElement f)
        {
            return ComputeInfo(f).BottomFaces.Sum(face => face.Area) * SquareMetresPerSquareFoot;
        }

        /// <summary>
        /// Writes a value read for the element back onto it: into the parameter that carries the
        /// property this adapter is exported for (by name, else by code). False when the element,
        /// the definition or a writable parameter is missing.
        /// </summary>
        protected bool ct(IElement f, object value)
        {
            ComponentExportAttribute key = (ComponentExportAttribute)Attribute.GetCustomAttribute(GetType(), typeof(ComponentExportAttribute));
            PropertyItem item = f == null || key == null || ComponentGroupManager == null ? null : ComponentGroupManager.GetProperty(key.ComponentType, key.Code);
            IParameter parameter = item == null ? null : FindParameter(f, item.Name) ?? FindParameter(f, item.Code);
            if (parameter == null || parameter.IsReadOnly || value == null)
            {
                return false;
            }
            switch (parameter.StorageType)
            {
                case StorageType.Double:
                    // Numbers come as ParameterValue gives them (mm, m², m³): back to internal units.
                    double number = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                    switch (parameter.Definition == null ? ParameterType.Invalid : parameter.Definition.ParameterType)
                    {
                        case ParameterType.Length:
                            return parameter.Set(number / MillimetresPerFoot);
                        case ParameterType.Area:
                            return parameter.Set(number / SquareMetresPerSquareFoot);
                        case ParameterType.Volume:
                            return parameter.Set(number / CubicMetresPerCubicFoot);
                        default:
                            return parameter.Set(number);
                    }
                case StorageType.Integer:
                    return parameter.Set(Convert.ToInt32(value, CultureInfo.InvariantCulture));
                case StorageType.String:
                    return parameter.Set(Convert.ToString(value, CultureInfo.InvariantCulture));
                default:
                    return false;
            }
        }
    }
}
