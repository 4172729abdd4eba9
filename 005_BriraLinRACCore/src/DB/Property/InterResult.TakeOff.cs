using System.Collections.Generic;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.DB.Property
{
    /// <summary>
    /// A take-off of the result: the elements it was measured on, each with its layers (StList_StElement,
    /// handed in by whoever builds the result; none by default), and the rows a calculator reports
    /// from them (LengthList).
    /// </summary>
    public partial class InterResult
    {
        private IList<StElement> _elements = new List<StElement>();

        /// <summary>
        /// The elements measured, with their layers (none by default).
        /// </summary>
        public IList<StElement> StList_StElement
        {
            get { return _elements; }
            set { _elements = value ?? new List<StElement>(); }
        }

        /// <summary>
        /// The rows reported: a length, an area, the material, by element.
        /// </summary>
        public List<Length> LengthList { get; set; }
    }

    /// <summary>
    /// An element measured for a take-off: its layers by name, its type's name, a remark and its
    /// solid.
    /// </summary>
    public class StElement
    {
        public StElement()
        {
            De = new Dictionary<string, Layer1>();
        }

        /// <summary>
        /// The element's layers by name.
        /// </summary>
        public IDictionary<string, Layer1> De { get; set; }

        /// <summary>
        /// The name of the element's type.
        /// </summary>
        public string Type_Name_DataBase { get; set; }

        public string Remark { get; set; }

        public ISolid ElementSolid { get; set; }
    }

    /// <summary>
    /// A layer of an element: its material, its length and its width.
    /// </summary>
    public class Layer1
    {
        public string Material { get; set; }

        public double WidthList_length { get; set; }

        public double WidthList_width { get; set; }
    }

    /// <summary>
    /// A take-off row: material (cl), area, unit (2: an area), type (ct), remark, length and width.
    /// </summary>
    public class Length
    {
        public string cl { get; set; }

        public double area { get; set; }

        public int unit { get; set; }

        public string ct { get; set; }

        public string remark { get; set; }

        public double length { get; set; }

        public double bgWidth { get; set; }
    }
}
