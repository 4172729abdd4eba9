using System.Collections.Generic;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Core.DB
{
    /// <summary>
    /// A component's wrapper that carries its own faces (an atom: one body).
    /// </summary>
    public interface IAtomDbWrapper
    {
        List<DbFace> Faces { get; }
    }

    /// <summary>
    /// A component's wrapper that holds other components: the faces of what it holds.
    /// </summary>
    public interface IContainerDbWrapper
    {
        List<DbFace> FaceOf { get; }
    }

    /// <summary>
    /// A face as a component's wrapper keeps it: its outline and the number of the frame it belongs to (Kbh).
    /// </summary>
    public class DbFace
    {
        public DbFaceCurve Curve { get; set; }

        public object Kbh { get; set; }
    }

    /// <summary>
    /// The outline of a wrapper's face: its extent along X, Y and Z (Area).
    /// </summary>
    public class DbFaceCurve
    {
        public XYZ Area { get; set; }
    }
}
