using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Instances;
using Wrapper = BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.Calculate.PropertyAdapter
{
    /// <summary>
    /// Places on a precast piece's family instance the slab calculators mark.
    /// </summary>
    public enum XbLocationType
    {
        LowerLeft,
        FrontBottom,
        FrontTop,
        BackTop,
    }

    /// <summary>
    /// A point of a precast piece's marks (mm).
    /// </summary>
    public class XBPoint
    {
        private XBPoint(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; private set; }
        public double Y { get; private set; }
        public double Z { get; private set; }

        public static XBPoint Create(double x, double y, double z)
        {
            return new XBPoint(x, y, z);
        }
    }

    /// <summary>
    /// A symbolic line a slab calculator marks on a precast piece: its row, its place and ends.
    /// </summary>
    public class SymbolicCurve
    {
        public int Row { get; set; }
        public XbLocationType Location { get; set; }
        public XBPoint Start { get; set; }
        public XBPoint End { get; set; }
    }

    /// <summary>
    /// The current component's element as the precast-slab calculators read and mark it: where its
    /// box's corners are (mm), and the symbolic lines drawn on it (kept in Curves).
    /// </summary>
    public class PrecastWrapper
    {
        private readonly ModelInstance _instance;
        private readonly List<SymbolicCurve> _curves = new List<SymbolicCurve>();

        public PrecastWrapper(ModelInstance instance)
        {
            _instance = instance;
        }

        public IList<SymbolicCurve> Curves
        {
            get { return _curves; }
        }

        /// <summary>
        /// A corner of the element's box (LowerLeft: its minimum), mm; the origin without a box.
        /// </summary>
        public Wrapper.XYZ GetFamilyInstanceLocation(XbLocationType location)
        {
            var element = _instance == null ? null : _instance.Instance;
            var box = element == null ? null : element.get_BoundingBox(null);
            if (box == null)
            {
                return Wrapper.XYZ.Zero;
            }
            var point = location == XbLocationType.BackTop ? box.Max : box.Min;
            return point * 304.8;
        }

        public void DrawSymbolicCurve(int row, XbLocationType location, XBPoint start, XBPoint end)
        {
            _curves.Add(new SymbolicCurve { Row = row, Location = location, Start = start, End = end });
        }
    }

    public partial class CalculatorOptions
    {
        private PrecastWrapper _revitWrapper;

        public PrecastWrapper RevitWrapper
        {
            get { return _revitWrapper ?? (_revitWrapper = new PrecastWrapper(CurrentInstance)); }
        }
    }
}
