using System.Linq;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.DeductionCalculators
{
    /// <summary>The names of the results the finish deductions record.</summary>
    public static class ComponentResultNameConst
    {
        public const string COVER__AREA = "COVER_AREA";
    }

    /// <summary>A measure of the component being deducted, read from its named value.</summary>
    public class ReferenceMeasure
    {
        public ReferenceMeasure(ModelInstance component, string name)
        {
            ReferenceValue = component == null ? 0.0 : component.GetNamedNumber(name);
        }

        public double ReferenceValue { get; private set; }
    }

    /// <summary>
    /// The measures of a finish the floor-finish deductions combine (the base component's named
    /// values of those names) and the hole area taken out of it.
    /// </summary>
    public partial class BaseDeductionCalculator
    {
        protected ReferenceMeasure CoverArea { get { return Measure("CoverArea"); } }
        protected ReferenceMeasure HoleCoverArea { get { return Measure("HoleCoverArea"); } }
        protected ReferenceMeasure ComponentMainCoverArea { get { return Measure("ComponentMainCoverArea"); } }
        protected ReferenceMeasure HostDecorationCoverArea { get { return Measure("HostDecorationCoverArea"); } }
        protected ReferenceMeasure HostDecorationSkirtingArea { get { return Measure("HostDecorationSkirtingArea"); } }
        protected ReferenceMeasure HostSurfaceArea { get { return Measure("HostSurfaceArea"); } }
        protected ReferenceMeasure SkirtingArea { get { return Measure("SkirtingArea"); } }
        protected double Thick { get { return Measure("Thick").ReferenceValue; } }
        protected double Depth { get { return Measure("Depth").ReferenceValue; } }
        protected double _baseOpeningThick { get { return Measure("BaseOpeningThick").ReferenceValue; } }
        protected double _platesOpeningVol { get { return Measure("PlatesOpeningVol").ReferenceValue; } }
        protected string _calculateExpresssions { get { return Option == null || Option.BaseComponent == null ? string.Empty : System.Convert.ToString(Option.BaseComponent.GetNamedValue("CalculateExpresssions")); } }

        /// <summary>The area the holes meeting the finish take out of it, as a negative amount (mm²).</summary>
        protected double GetHoleAreaDeduction(CalculatorOptions i, InterResult o)
        {
            Option = i;
            var host = i.BaseComponent;
            return -GetIntersectComponents(i, ComponentType.QiangDong, ComponentType.BanDong, ComponentType.DaiXingDong)
                .Sum(hole => GetDeductArea(host, hole));
        }

        private ReferenceMeasure Measure(string name)
        {
            return new ReferenceMeasure(Option == null ? null : Option.BaseComponent, name);
        }
    }
}

namespace BriraLin.RAC.DeductionCalculators
{
    public partial class BaseDeductionCalculator
    {
        /// <summary>The component type the calculator is exported for.</summary>
        protected ComponentType m_ComType
        {
            get
            {
                var export = GetType().GetCustomAttributes(typeof(ComponentExportAttribute), false).OfType<ComponentExportAttribute>().FirstOrDefault();
                return export == null ? ComponentType.Null : export.ComponentType;
            }
        }
    }
}
