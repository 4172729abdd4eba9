using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Quantity;

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>The names of a finish's section (sketch) values.</summary>
    public static class ProductCADProperty
    {
        public const string Area = "Area";
        public const string Height = "Height";
        public const string Length = "Length";
        public const string Width = "Width";
        public const string IsHang = "IsHang";
        public const string IsLeft = "IsLeft";
        public const string IsRight = "IsRight";
        public const string IsUp = "IsUp";
        public const string IsDown = "IsDown";
        public const string CustomDeductLength = "CustomDeductLength";
    }

    /// <summary>The names of the values a finish deduction hands out.</summary>
    public static class OutputProperty
    {
        public const string DeductArea = "DeductArea";
        public const string DeductLength = "DeductLength";
        public const string DeductWidth = "DeductWidth";
        public const string DeductHeight = "DeductHeight";
    }

    /// <summary>The names of a room part's boundary values.</summary>
    public static class ProductRoomProperty
    {
        public const string ResidualSetA = "ResidualSetA";
        public const string ResidualSetB = "ResidualSetB";
        public const string ZNorthExtrusionDepth = "ZNorthExtrusionDepth";
        public const string ZWesternExtrusionDepth = "ZWesternExtrusionDepth";
    }

    /// <summary>The setting a calculator is made for: the component type it is exported under.</summary>
    public class CalculateSetting
    {
        public CalculateSetting(ComponentType componentType)
        {
            ComponentType = componentType;
        }

        public ComponentType ComponentType { get; private set; }
    }

    public partial class BaseZhuangShiDeductionCalculator
    {
        /// <summary>The setting of the calculator: the component type it is exported under.</summary>
        protected CalculateSetting BaseCalculateSetting
        {
            get
            {
                var export = GetType().GetCustomAttributes(typeof(ComponentExportAttribute), false)
                    .OfType<ComponentExportAttribute>().FirstOrDefault();
                return new CalculateSetting(export == null ? ComponentType.Null : export.ComponentType);
            }
        }

        /// <summary>How many decimals areas are kept to.</summary>
        protected int KeepNum
        {
            get { return 2; }
        }

        /// <summary>The options of the calculation under way.</summary>
        protected CalculatorOptions CalculateOptions
        {
            get { return Option; }
        }

        /// <summary>The height of the component, in mm.</summary>
        protected double GetHigh(ModelInstance component)
        {
            return component.CalculateQuantity(QuantityType.Height);
        }

        /// <summary>The area the component covers on the finish (mm²); the side is not used.</summary>
        protected double GetArea(ModelInstance component, int side = 0)
        {
            var host = Option == null ? null : Option.BaseComponent;
            return host == null ? 0.0 : GetDeductArea(host, component);
        }
    }
}

namespace BriraLin.RAC.Geometry
{
    /// <summary>Small numeric helpers.</summary>
    public static class MathUtility
    {
        /// <summary>The value made a little less (by 1e-6), so that a bound is not reached.</summary>
        public static double ALittleLess(double value)
        {
            return value - 1e-6;
        }
    }
}

namespace BriraLin.RAC.DeductionCalculators.ZhuangShiCalculators
{
    /// <summary>The names of a component's ordinary values.</summary>
    public static class ComponentNormalProperty
    {
        public const string CuoShuAllHightNum = "CuoShuAllHightNum";
        public const string CuoShuType = "CuoShuType";
        public const string IsHoleModel = "IsHoleModel";
        public const string OrigWallThickLength = "OrigWallThickLength";
    }
}
