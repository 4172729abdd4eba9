using System.Collections;
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Enum;

namespace BriraLin.RAC.Core.DB.Property
{
    /// <summary>
    /// The result a calculator hands back for one property: the main Value, who decided it, how a
    /// deduction changes it, whether the calculation succeeded, and named partial values the
    /// calculator reports beside the main value (read and written through the indexer; a
    /// collection initializer fills them).
    /// </summary>
    public partial class InterResult : IEnumerable<KeyValuePair<string, object>>
    {
        private readonly IDictionary<string, object> _values = new Dictionary<string, object>();

        public InterResult()
        {
            IsSucceed = true;
        }

        public InterResult(string code)
            : base(code)
        {
            IsSucceed = true;
        }

        public InterResult(double value)
            : this()
        {
            Value = value;
        }

        public InterResult(string code, double value)
            : this(code)
        {
            Value = value;
        }

        /// <summary>
        /// A result whose value is a text (a shape, a position, a material).
        /// </summary>
        public InterResult(string code, string text)
            : this(code)
        {
            Text = text;
        }

        /// <summary>
        /// Copies the code, text, value, flags and the named values of another result.
        /// </summary>
        public InterResult(InterResult other)
            : base(other)
        {
            Name = other.Name;
            Express = other.Express;
            WhoDecide = other.WhoDecide;
            DeductMode = other.DeductMode;
            IsSucceed = other.IsSucceed;
            ErrorMessage = other.ErrorMessage;
            foreach (var pair in other._values)
            {
                _values[pair.Key] = pair.Value;
            }
        }

        /// <summary>
        /// Who decided the value.
        /// </summary>
        public WhoDecideFlag WhoDecide { get; set; }

        /// <summary>
        /// How a deduction applied to this result changes the quantity.
        /// </summary>
        public DeductMode DeductMode { get; set; }

        /// <summary>
        /// False when the calculation failed; ErrorMessage then says why.
        /// </summary>
        public bool IsSucceed { get; set; }

        public string ErrorMessage { get; set; }

        /// <summary>
        /// A named partial value; null when the name was never set.
        /// </summary>
        public object this[string name]
        {
            get
            {
                object value;
                return _values.TryGetValue(name, out value) ? value : null;
            }
            set { _values[name] = value; }
        }

        /// <summary>
        /// Adds a named partial value; a name already present throws.
        /// </summary>
        public void Add(string name, object value)
        {
            _values.Add(name, value);
        }

        /// <summary>
        /// Sets a named partial value, replacing any earlier one.
        /// </summary>
        public void SetValue(string name, object value)
        {
            _values[name] = value;
        }

        /// <summary>
        /// Adds an amount to a named numeric value (absent counts as 0) and returns the new total.
        /// </summary>
        public double AddValue(string name, double value)
        {
            var before = this[name] as double?;
            var total = (before ?? 0.0) + value;
            _values[name] = total;
            return total;
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
        {
            return _values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
