using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.DB.Component.Instances
{
    public partial class ModelInstance
    {
        private IDictionary<string, SurfacePolyline> m_surfacePolylines;
        private IDictionary<string, SurfacePolyline> m_spacialRelationPolylines;

        /// <summary>The id of the model element the instance is made from (its element's id; shared by the instances made from one).</summary>
        public string ModelId
        {
            get { return RvtId; }
            set { RvtId = value; }
        }

        /// <summary>Whether the instance was made by a calculation (from another), not mapped from the model.</summary>
        public bool IsGenerated { get; set; }

        /// <summary>The faces the instance covers, by key.</summary>
        public IDictionary<string, SurfacePolyline> SurfacePolylineDic
        {
            get { return m_surfacePolylines ?? (m_surfacePolylines = new Dictionary<string, SurfacePolyline>()); }
            set { m_surfacePolylines = value; }
        }

        /// <summary>The faces of the components it stands in a spatial relation with, by key.</summary>
        public IDictionary<string, SurfacePolyline> SpacialRelationPolylineDic
        {
            get { return m_spacialRelationPolylines ?? (m_spacialRelationPolylines = new Dictionary<string, SurfacePolyline>()); }
            set { m_spacialRelationPolylines = value; }
        }
    }

    /// <summary>
    /// A plane face of a component as its outline (mm): whether it is on the component's outside, and the
    /// properties a piece made on it takes from it.
    /// </summary>
    public class SurfacePolyline
    {
        public SurfacePolyline(IList<XYZ> points, bool isExternal)
        {
            Points = points;
            IsExternal = isExternal;
            CopyPropertiesTo = new List<string>();
        }

        public IList<XYZ> Points { get; private set; }

        public bool IsExternal { get; private set; }

        public IList<string> CopyPropertiesTo { get; private set; }

        public XYZ Min
        {
            get { return new XYZ(Points.Min(p => p.X), Points.Min(p => p.Y), Points.Min(p => p.Z)); }
        }

        public XYZ Max
        {
            get { return new XYZ(Points.Max(p => p.X), Points.Max(p => p.Y), Points.Max(p => p.Z)); }
        }
    }
}
