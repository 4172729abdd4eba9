using System.Globalization;

namespace BriraLin.RAC.Core.DB.Property
{
    /// <summary>
    /// A value of a railing's rebar parameter: a number that is also read as flags (its whole part).
    /// </summary>
    public struct ParamValue
    {
        private readonly double _value;

        public ParamValue(double value)
        {
            _value = value;
        }

        public static implicit operator double(ParamValue value)
        {
            return value._value;
        }

        /// <summary>
        /// The whole part (a count or flags).
        /// </summary>
        public static implicit operator int(ParamValue value)
        {
            return (int)value._value;
        }

        public static implicit operator ParamValue(double value)
        {
            return new ParamValue(value);
        }

        public static int operator &(ParamValue value, int mask)
        {
            return (int)value._value & mask;
        }

        public override string ToString()
        {
            return _value.ToString(CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// A parameter of one layer of a railing's rebar, kept on the result.
    /// </summary>
    public class Param
    {
        private readonly InterResult _result;
        private readonly string _key;

        internal Param(InterResult result, string key)
        {
            _result = result;
            _key = key;
        }

        public ParamValue Value
        {
            get { return _result[_key] as double? ?? 0.0; }
            set { _result[_key] = (double)value; }
        }
    }

    /// <summary>
    /// A count kept on the result (layouts, layers).
    /// </summary>
    public class ResultCount
    {
        private readonly InterResult _result;
        private readonly string _key;

        internal ResultCount(InterResult result, string key)
        {
            _result = result;
            _key = key;
        }

        public int Value
        {
            get { return (int)(_result[_key] as double? ?? 0.0); }
            set { _result[_key] = (double)value; }
        }
    }

    /// <summary>
    /// The railing calculators' result: the rebar parameters by layer and the counts of its layers,
    /// seismic grades and layouts (kept as named values; 0 until set), and a success with a value.
    /// </summary>
    public partial class InterResult
    {
        public Param GetParam(int paramId, int layer)
        {
            return new Param(this, "P" + paramId.ToString(CultureInfo.InvariantCulture) + "#" + layer.ToString(CultureInfo.InvariantCulture));
        }

        public int LanGanLayersCount
        {
            get { return new ResultCount(this, "LanGanLayersCount").Value; }
            set { new ResultCount(this, "LanGanLayersCount").Value = value; }
        }

        public int SeismicGradeCount
        {
            get { return new ResultCount(this, "SeismicGradeCount").Value; }
            set { new ResultCount(this, "SeismicGradeCount").Value = value; }
        }

        public ResultCount BarLayoutMode { get { return new ResultCount(this, "BarLayoutMode"); } }
        public ResultCount LanGanXiZhongShu { get { return new ResultCount(this, "LanGanXiZhongShu"); } }
        public ResultCount Lfucs0Count { get { return new ResultCount(this, "Lfucs0Count"); } }
        public ResultCount LinearLayOutEnd { get { return new ResultCount(this, "LinearLayOutEnd"); } }
        public ResultCount LongRangelayoutend { get { return new ResultCount(this, "LongRangelayoutend"); } }

        public Param QianRenGangTaoGuJianGe
        {
            get { return new Param(this, "QianRenGangTaoGuJianGe"); }
        }

        public static InterResult GetSuccessResult(double value)
        {
            return new InterResult(value);
        }

        public static InterResult GetSuccessResult()
        {
            return new InterResult();
        }
    }
}
