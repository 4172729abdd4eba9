/*
 * Wraps host SAT export options; it adds no members beyond the typed host accessor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host SATExportOptions and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.SATExportOptions), typeof(ISATExportOptions), typeof(SATExportOptions))]
    public class SATExportOptions : APIObject, ISATExportOptions
    {
        public SATExportOptions(DB.SATExportOptions sATExportOptions)
            : base(sATExportOptions)
        {
        }

        /// <summary>
        /// Unlike the other wrappers here, the parameterless constructor is public and creates a
        /// new host options object with its defaults.
        /// </summary>
        public SATExportOptions()
            : this(new DB.SATExportOptions())
        {
        }

        public DB.SATExportOptions RvtSATExportOptions => (DB.SATExportOptions)RvtAPIObject;
    }
}
