using System.Collections.Generic;
using BriraLin.RAC.Core.Calculate;

namespace BriraLin.RAC.Core.DB.Property
{
    /// <summary>
    /// The other-component calculators' results: the solids drawn (as boxes), a value given as a
    /// named text entity with the names it stands for, and the differences recorded by group.
    /// </summary>
    public partial class InterResult
    {
        private readonly List<KeyValuePair<string, object>> _differences = new List<KeyValuePair<string, object>>();

        /// <summary>
        /// A result whose text is the entity's and whose named values are the entity's text under each
        /// of the names.
        /// </summary>
        public InterResult(string code, BriraLin.RAC.Core.Calculate.Entity entity, string[] names)
            : this(code, entity == null ? null : entity.StringValue)
        {
            if (names != null)
            {
                foreach (var name in names)
                {
                    _values[name] = Text;
                }
            }
        }

        /// <summary>
        /// The outcomes a slab calculator answers with: the property skipped, calculated (its value set
        /// on the property), true, or false, an error, an error that is skipped.
        /// </summary>
        public static InterResult SKIP { get { return new InterResult { IsSucceed = true, ErrorMessage = "SKIP" }; } }
        public static InterResult CACULATE { get { return new InterResult { IsSucceed = true }; } }
        public static InterResult TRUE { get { return new InterResult { IsSucceed = true }; } }
        public static InterResult FALSE { get { return new InterResult { IsSucceed = false }; } }
        public static InterResult ERROR { get { return new InterResult { IsSucceed = false, ErrorMessage = "ERROR" }; } }
        public static InterResult ERROR_SKIP { get { return new InterResult { IsSucceed = false, ErrorMessage = "ERROR_SKIP" }; } }

        public List<InputObject> ResultList { get; set; }

        /// <summary>
        /// The data a calculator worked out for the result (a precast piece's data).
        /// </summary>
        public object Result { get; set; }

        /// <summary>
        /// The solid a calculator built for the result (a formwork layout).
        /// </summary>
        public object Entity { get; set; }

        public IList<KeyValuePair<string, object>> Differences
        {
            get { return _differences; }
        }

        public void AddDifferentce(string key, object value, string groupName = null)
        {
            _differences.Add(new KeyValuePair<string, object>(groupName == null ? key : groupName + "/" + key, value));
        }
    }

    /// <summary>
    /// A solid drawn as a box: its kind, its left, bottom and behind sides, width, depth and height.
    /// </summary>
    public class InputObject
    {
        public string GeoType { get; set; }
        public double Left { get; set; }
        public double Bottom { get; set; }
        public double Behind { get; set; }
        public double Width { get; set; }
        public double Depth { get; set; }
        public double Height { get; set; }
    }
}
