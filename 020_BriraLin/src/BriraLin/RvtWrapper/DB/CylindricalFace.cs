/*
 * Adapts a host CylindricalFace to ICylindricalFace through the RuledFace base. Each geometric
 * member reads from the host face and converts the host XYZ result with Utils.Convert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host CylindricalFace and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.CylindricalFace), typeof(ICylindricalFace), typeof(CylindricalFace))]
    public class CylindricalFace : RuledFace, ICylindricalFace
    {
        public CylindricalFace(DB.CylindricalFace cylindricalFace)
            : base(cylindricalFace)
        {
        }

        protected CylindricalFace()
            : base((DB.RuledFace)null)
        {
        }

        public DB.CylindricalFace RvtCylindricalFace => (DB.CylindricalFace)RvtAPIObject;

        public XYZ Axis => Utils.Convert(RvtCylindricalFace.Axis);

        public XYZ Origin => Utils.Convert(RvtCylindricalFace.Origin);

        /// <summary>
        /// The index is passed to the host as given and is not checked here.
        /// </summary>
        public XYZ get_Radius(int idx) => Utils.Convert(RvtCylindricalFace.get_Radius(idx));
    }
}
