using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.DeductionCalculators.QiangCalculators
{
    /// <summary>The volume of a component less the parts other components take of it.</summary>
    public static class CalculateHelper
    {
        private const double CubicMmPerCubicFoot = 304.8 * 304.8 * 304.8;

        /// <summary>
        /// Sets on the component its element's volume less what each of the others (itself left out)
        /// shares with it, and hands it back (the same whenever it is run again).
        /// </summary>
        public static ModelInstance ModelIntersectionCalc2(ModelInstance component, IEnumerable<ModelInstance> others)
        {
            component.CalcDetail = null;
            var detail = component.CalcDetail;
            var taken = others.Where(c => c != null && c.Id != component.Id).Sum(c =>
            {
                var common = component.Model.ElementUtilsCreateSolidSolid(component, c, BooleanOperationsType.Intersect);
                return common == null ? 0.0 : common.Volume * CubicMmPerCubicFoot;
            });
            component.CalcDetail = new CalcDetail(detail.ModelItems, detail.Volume - taken);
            return component;
        }
    }

    public enum ExceptionType
    {
        MathCannotGetComponentModelItems,
        UnsupportCalc
    }

    /// <summary>A calculation the component's data does not allow.</summary>
    public class BusinessException : Exception
    {
        public BusinessException(ExceptionType type)
            : this(type, type.ToString())
        {
        }

        public BusinessException(ExceptionType type, string message)
            : base(message)
        {
            Type = type;
        }

        public ExceptionType Type { get; private set; }
    }

    /// <summary>The messages of the wall calculators.</summary>
    public static class Resources
    {
        public const string UnsupportCalc = "The calculation of {0} is not supported.";
    }

    /// <summary>The names enum values are shown by.</summary>
    public static class EnumHelper
    {
        /// <summary>The value's Description, else its name.</summary>
        public static string GetEnumDisplayName<T>(T value)
        {
            var field = typeof(T).GetField(value.ToString());
            var description = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return description == null ? value.ToString() : description.Description;
        }

        public static string ToDescription(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var description = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return description == null ? value.ToString() : description.Description;
        }
    }
}
