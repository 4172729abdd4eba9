using System;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Quantity;

namespace BriraLin.RAC.DeductionCalculators.ZhuCalculators
{
    /// <summary>
    /// The intermediate results of calculated components: a component's result of a property
    /// code, read by its named values.
    /// </summary>
    public class DeductionService
    {
        /// <summary>The named values of the component's result of the code (all 0 without one).</summary>
        public ResultNumbers GetInterResult(string code, Guid componentId)
        {
            var instance = CurrentModel.Instances.FirstOrDefault(c => c.Id == componentId);
            var result = instance == null || instance.AnalysisStatus == null ? null : instance.AnalysisStatus.GetResult(code);
            return new ResultNumbers(result);
        }
    }

    /// <summary>The named values of a result as numbers (0 when absent).</summary>
    public class ResultNumbers
    {
        private readonly Core.DB.Property.InterResult _result;

        public ResultNumbers(Core.DB.Property.InterResult result)
        {
            _result = result;
        }

        public double this[string name]
        {
            get
            {
                var value = _result == null ? null : _result[name];
                return value is double ? (double)value : value is int ? (int)value : 0.0;
            }
        }
    }

    /// <summary>The numbers the column fields are named by.</summary>
    public static class StringNumber
    {
        public const string N1 = "1";
        public const string N2 = "2";
        public const string N3 = "3";
        public const string N4 = "4";
        public const string N5 = "5";
        public const string N6 = "6";
        public const string N7 = "7";
        public const string N8 = "8";
        public const string N9 = "9";
        public const string N10 = "10";
        public const string N11 = "11";
        public const string N12 = "12";
        public const string N13 = "13";
    }

    /// <summary>Logs a calculation's failures.</summary>
    public static class AlbezaLogger
    {
        public static void Error(Exception exception, string source)
        {
            System.Diagnostics.Trace.TraceError(source + ": " + exception);
        }
    }

    public partial class BaseZhuDeductionCalculator
    {
        private readonly DeductionService _deductionService = new DeductionService();

        /// <summary>The intermediate results of the calculated components.</summary>
        protected DeductionService DeductionService
        {
            get { return _deductionService; }
        }

        /// <summary>Attaches the value to the column being calculated under the field.</summary>
        protected void SetAttachValue(string field, double value)
        {
            var column = Option == null ? null : Option.BaseComponent;
            if (column != null)
            {
                column.Attributes[field] = value;
            }
        }

        /// <summary>The field of the deducted value of a rule (its group and item).</summary>
        protected string GetValueField(string group, string item)
        {
            return "DeductionValue_" + group + "_" + item;
        }

        /// <summary>The field of the result left after a rule's deduction (its group and item).</summary>
        protected string GetDeductionResult(string group, string item)
        {
            return "DeductionResult_" + group + "_" + item;
        }
    }

    /// <summary>What a column takes away where another component meets it.</summary>
    public class DeductBox
    {
        private readonly ModelInstance _column;
        private readonly ModelInstance _other;

        public DeductBox(ModelInstance column, ModelInstance other)
        {
            _column = column;
            _other = other;
        }

        /// <summary>The area (mm²) the other component takes on the given one.</summary>
        public double CalculateArea(ModelInstance on)
        {
            return BoxCalculator.AreaOn(on ?? _column, _other);
        }
    }

    internal class BoxCalculator : BaseDeductionCalculator
    {
        internal static double AreaOn(ModelInstance host, ModelInstance component)
        {
            return host == null || component == null ? 0.0 : new BoxCalculator().GetDeductArea(host, component);
        }
    }
}

namespace BriraLin.RAC.DeductionCalculators
{
    public static class DeductBoxExtensions
    {
        /// <summary>What the other component takes from this one where they meet.</summary>
        public static ZhuCalculators.DeductBox CreateDisDeductBox(this ModelInstance instance, ModelInstance other)
        {
            return new ZhuCalculators.DeductBox(instance, other);
        }

        /// <summary>The formwork area of the component: its sides (perimeter x height), in mm².</summary>
        public static double CalculateTemplateArea(this ModelInstance instance)
        {
            return instance.CalculateQuantity(QuantityType.SideArea);
        }
    }
}

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    /// <summary>The names of the building values the column calculators read.</summary>
    public static class BuildingValueConstant
    {
        /// <summary>The opening area stored on a column (安装开孔面积).</summary>
        public const string AnSgagkMj = "AnSgagkMj";
    }
}
