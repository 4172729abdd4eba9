/*
 * Wraps a host extrusion analyzer, keeping it in the APIObject base. It exposes only the base face
 * the host found for the extrusion, wrapped as an IFace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host ExtrusionAnalyzer and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.ExtrusionAnalyzer), typeof(IExtrusionAnalyzer), typeof(ExtrusionAnalyzer))]
    public class ExtrusionAnalyzer : APIObject, IExtrusionAnalyzer
    {
        public ExtrusionAnalyzer(DB.ExtrusionAnalyzer extrusionAnalyzer)
            : base(extrusionAnalyzer)
        {
        }

        /// <summary>
        /// The typed null selects the APIObject base constructor unambiguously.
        /// </summary>
        protected ExtrusionAnalyzer()
            : base((DB.APIObject)null)
        {
        }

        public DB.ExtrusionAnalyzer RvtExtrusionAnalyzer => (DB.ExtrusionAnalyzer)RvtAPIObject;

        public IFace GetExtrusionBase() => Utils.Wrap<IFace>(RvtExtrusionAnalyzer.GetExtrusionBase());
    }
}
