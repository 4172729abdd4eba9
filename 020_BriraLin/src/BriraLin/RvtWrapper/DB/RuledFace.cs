/*
 * Wraps a host ruled face, a Face subtype, and gives its curves and points by index through the
 * host's indexed getters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host RuledFace and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.RuledFace), typeof(IRuledFace), typeof(RuledFace))]
    public class RuledFace : Face, IRuledFace
    {
        public RuledFace(DB.RuledFace ruledFace)
            : base(ruledFace)
        {
        }

        /// <summary>
        /// Passes a null host face to the Face base; only derived classes can use it.
        /// </summary>
        protected RuledFace()
            : base((DB.Face)null)
        {
        }

        public DB.RuledFace RvtRuledFace => (DB.RuledFace)RvtAPIObject;

        public ICurve get_Curve(int idx) => Utils.Wrap<ICurve>(RvtRuledFace.get_Curve(idx));

        public XYZ get_Point(int index) => Utils.Convert(RvtRuledFace.get_Point(index));
    }
}
