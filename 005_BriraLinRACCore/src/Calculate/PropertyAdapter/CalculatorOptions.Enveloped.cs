using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    public partial class CalculatorOptions
    {
        /// <summary>The components a finish envelops: the component calculated and those meeting it.</summary>
        public ICollection<ModelInstance> EnvelopedComponents
        {
            get
            {
                return CurrentInstance == null ? new List<ModelInstance>()
                    : new[] { CurrentInstance }.Concat(CurrentModel.GetIntersectComponents(CurrentInstance)).ToList();
            }
        }

        /// <summary>Every component of the current model.</summary>
        public IList<ModelInstance> ModelInstances
        {
            get { return CurrentModel.Instances; }
        }
    }
}

namespace BriraLin.RAC.Utility
{
    /// <summary>The options of the finish rules: how a rule's name is split, the category codes of the components.</summary>
    public static class GlobalOption
    {
        /// <summary>What separates the parts of a rule's name.</summary>
        public const char PROPERTY_SPLIT_CHAR = '|';

        /// <summary>Ceiling finishes (天棚面).</summary>
        public const string RFCM = "RFCM";

        /// <summary>Openings in a finish (装饰孔).</summary>
        public const string ZSKC = "ZSKC";

        /// <summary>Columns in a finish (装饰柱).</summary>
        public const string ZSKZ = "ZSKZ";

        /// <summary>The category code of a component type (its type's name for the others).</summary>
        public static string CategoryOf(ComponentType type)
        {
            switch (type)
            {
                case ComponentType.TianPeng:
                    return RFCM;
                case ComponentType.Men:
                case ComponentType.Chuang:
                case ComponentType.MenLianChuang:
                case ComponentType.DaiXingChuang:
                case ComponentType.DaiXingDong:
                case ComponentType.PiaoChuang:
                case ComponentType.LaoHuChuang:
                case ComponentType.QiangDong:
                case ComponentType.BanDong:
                    return ZSKC;
                case ComponentType.Zhu:
                case ComponentType.GouZaoZhu:
                    return ZSKZ;
                default:
                    return type.ToString();
            }
        }
    }
}

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    public partial class ModelInstance
    {
        /// <summary>The category code of the instance (RFCM, ZSKC, ZSKZ, else its type's name).</summary>
        public string CategoryName
        {
            get { return BriraLin.RAC.Utility.GlobalOption.CategoryOf(ComponentType); }
        }

        /// <summary>The catalog size of the instance: its thickness in whole mm, as text.</summary>
        public string CatalogName
        {
            get { return Math.Round(Thickness).ToString(System.Globalization.CultureInfo.InvariantCulture); }
        }

        /// <summary>The offsets of an opening's two sides (its values OP1 and OP2, in mm; 0 without them).</summary>
        public double OP1
        {
            get { return GetNamedNumber("OP1"); }
        }

        public double OP2
        {
            get { return GetNamedNumber("OP2"); }
        }

        /// <summary>The kind of base the instance is combined with (its value JiChuGuHeType; null without one).</summary>
        public object JiChuGuHeType
        {
            get { return GetNamedValue("JiChuGuHeType"); }
        }

        /// <summary>The id a formula of the instance is kept under (its id).</summary>
        public Guid OMID
        {
            get { return Id; }
        }
    }
}

namespace BriraLin.RAC.Core.DB.Property
{
    /// <summary>The kind of a formula's value.</summary>
    public enum FormulaValueType
    {
        Double,
        Text
    }

    public partial class InterResult
    {
        /// <summary>The id of the result as a formula.</summary>
        public Guid Id { get; set; }

        /// <summary>The id of the component the formula is for.</summary>
        public Guid OMID { get; set; }

        /// <summary>The property the formula gives.</summary>
        public string PropertyCode { get; set; }

        /// <summary>The result the formula belongs to.</summary>
        public Guid ReferenceId { get; set; }

        /// <summary>The calculation task the result is from.</summary>
        public Guid TaskId { get; set; }

        /// <summary>What helps read the result (carried from result to formula).</summary>
        public object Assist { get; set; }

        /// <summary>The formula as text.</summary>
        public string FormulaValue { get; set; }

        public FormulaValueType ValueType { get; set; }
    }
}
