/*
 * Holds one boundary edge as a start point, an end point and a bulge value, sometimes with the
 * curve it came from. IsArc looks only at that curve's type, so an edge built from bare points
 * never reports itself as an arc.
 */
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.Models
{
    public class EdgeInformation
    {
        public ICurve Edge { get; private set; }
        private double m_bulge;
        private XYZ m_start;
        private XYZ m_end;


        /// <summary>
        /// Bulge is not set here and stays at its default of 0.
        /// </summary>
        public EdgeInformation(ICurve curve)
        {
            Edge = curve;
            StartPoint = curve.GetEndPoint(0);
            EndPoint = curve.GetEndPoint(1);
        }

        public EdgeInformation(EdgeInformation other)
        {
            Edge = other.Edge;
            StartPoint = other.StartPoint;
            EndPoint = other.EndPoint;
            Bulge = other.Bulge;
        }

        /// <summary>
        /// Edge stays null here, so IsArc is false whatever bulge is given.
        /// </summary>
        public EdgeInformation(XYZ start, XYZ end, double bulge)
        {
            StartPoint = start;
            EndPoint = end;
            Bulge = bulge;
        }

        public double Bulge
        {
            get { return m_bulge; }
            set { m_bulge = value; }
        }

        public XYZ EndPoint
        {
            get { return m_end; }
            set { m_end = value; }
        }

        public bool IsArc
        {
            get { return Edge is IArc; }
        }

        public XYZ StartPoint
        {
            get { return m_start; }
            set { m_start = value; }
        }
    }
}
