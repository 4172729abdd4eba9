using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Property;

namespace BriraLin.RAC.InitializationCalculators.MenChuangCalculators
{
    /// <summary>
    /// The door and window values the door calculators read, each the component's value set under
    /// the code of its name (MC_KD: the width, MC_TS: the number of leaves ...); a switch (MC_SC_…,
    /// MC_SMT) is on when its value reads as yes; a value not set is null.
    /// </summary>
    public class MenChuang
    {
        private readonly Func<string, InterResult> _value;

        public MenChuang(Func<string, InterResult> value)
        {
            _value = value;
        }

        public double? MC_KD { get { return Number("MC_KD"); } }
        public double? MC_WZ { get { return Number("MC_WZ"); } }
        public double? MC_SMDCZ { get { return Number("MC_SMDCZ"); } }
        public double? MC_SMDKD { get { return Number("MC_SMDKD"); } }
        public double? MC_SMSKD { get { return Number("MC_SMSKD"); } }
        public double? MC_SSBKD { get { return Number("MC_SSBKD"); } }
        public double? MC_ZD_HOUDU { get { return Number("MC_ZD_HOUDU"); } }
        public double? MD_HX { get { return Number("MD_HX"); } }
        public double? Q_MBHCZ { get { return Number("Q_MBHCZ"); } }
        public int? MC_NS { get { return Integer("MC_NS"); } }
        public int? MC_TS { get { return Integer("MC_TS"); } }
        public int? MC_YXMS { get { return Integer("MC_YXMS"); } }
        public int? MD_HXGS { get { return Integer("MD_HXGS"); } }
        public bool? MD_LXYS { get { return Flag("MD_LXYS"); } }
        public bool? MC_SZYLCYH { get { return Flag("MC_SZYLCYH"); } }
        public bool? MC_SFYTC_DD { get { return Flag("MC_SFYTC_DD"); } }
        public bool MC_SMT { get { return Flag("MC_SMT") == true; } }
        public bool MC_SC_NS { get { return Flag("MC_SC_NS") == true; } }
        public bool MC_SC_SMDCZ { get { return Flag("MC_SC_SMDCZ") == true; } }
        public bool MC_SC_SMDKD { get { return Flag("MC_SC_SMDKD") == true; } }
        public bool MC_SC_SMSKD { get { return Flag("MC_SC_SMSKD") == true; } }
        public bool MC_SC_SSBKD { get { return Flag("MC_SC_SSBKD") == true; } }
        public bool MC_SC_YXMS { get { return Flag("MC_SC_YXMS") == true; } }

        private double? Number(string code)
        {
            var value = _value(code);
            if (value == null)
            {
                return null;
            }
            double number;
            return value.Text == null ? value.Value
                : double.TryParse(value.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? number : (double?)null;
        }

        private int? Integer(string code)
        {
            var number = Number(code);
            return number == null ? (int?)null : (int)Math.Round(number.Value);
        }

        private bool? Flag(string code)
        {
            var value = _value(code);
            if (value == null)
            {
                return null;
            }
            var text = value.Text == null ? null : value.Text.Trim().ToLowerInvariant();
            return text == null ? value.Value != 0.0 : text == "true" || text == "1" || text == "是";
        }
    }

    /// <summary>
    /// How a door value is kept: a length in mm, or a count.
    /// </summary>
    public enum PersistType
    {
        MMNumberDouble,
        PreciseInt32,
    }

    /// <summary>
    /// A door value and how it is kept.
    /// </summary>
    public class Parameter
    {
        public Parameter(double value, PersistType persistType)
        {
            Value = value;
            PersistType = persistType;
        }

        public double Value { get; private set; }

        public PersistType PersistType { get; private set; }
    }

    public static class Common
    {
        /// <summary>
        /// A length rounded to the millimetre's tenth.
        /// </summary>
        public static double Round(double value)
        {
            return Math.Round(value, 1, MidpointRounding.AwayFromZero);
        }
    }

    /// <summary>
    /// A lintel given as a link to its type instances (a linked model's component, not an element of
    /// the Revit model) and the quantity measured of it.
    /// </summary>
    public class Link : ModelInstance
    {
        public new LinkInstance Instance { get; set; }

        public Measurement Measurement { get; set; }

        /// <summary>
        /// The quantity measured is the result's value.
        /// </summary>
        public static implicit operator InterResult(Link link)
        {
            return link == null ? null : new InterResult(link.Measurement == null ? 0.0 : link.Measurement.MeasuredQuantity);
        }
    }

    public class LinkInstance
    {
        private readonly List<object> _typeInstances = new List<object>();

        public IList<object> TypeInstances
        {
            get { return _typeInstances; }
        }
    }

    /// <summary>
    /// A lintel type instance: the way its width is taken (MJS 1: B1, 2: B2), its widths, height
    /// (Hj) and length (Lj).
    /// </summary>
    public class Liang
    {
        public object MJS { get; set; }
        public object B1Dimension { get; set; }
        public object B2Dimension { get; set; }
        public object Hj { get; set; }
        public object Lj { get; set; }
    }

    public class Measurement
    {
        public double MeasuredQuantity { get; set; }
    }
}

namespace BriraLin.RvtWrapper.Core.DB
{
    /// <summary>
    /// A family instance the calculation already assigned to a calculator (a merged member).
    /// </summary>
    public interface ISpecialFamilyInstance
    {
        int SymbolicRepCount { get; }
    }

    public abstract class SpecialFamilyInstance : ISpecialFamilyInstance
    {
        public object Calculator { get; set; }

        public int SymbolicRepCount
        {
            get { return 1; }
        }
    }

    /// <summary>
    /// A family instance drawn as a beam from model curves: its width and the map from its sketch
    /// curves to the curves it is drawn with.
    /// </summary>
    public abstract class SpecialBeam : BriraLin.RAC.InitializationCalculators.MenChuangCalculators.FamilyInstanceItem
    {
        private readonly Dictionary<IModelCurve, IModelCurve> _modelCurveLineMap = new Dictionary<IModelCurve, IModelCurve>();

        protected SpecialBeam(IFamilyInstance instance)
            : base(instance)
        {
        }

        public IDictionary<IModelCurve, IModelCurve> ModelCurveLineMap
        {
            get { return _modelCurveLineMap; }
        }

        public void AddModelCurveLineMap(IDictionary<IModelCurve, IModelCurve> map)
        {
            foreach (var pair in map)
            {
                _modelCurveLineMap[pair.Key] = pair.Value;
            }
        }
    }
}
