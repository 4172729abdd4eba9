/*
 * Wraps a host project location element on top of the Instance wrapper. It adds only a typed view
 * of the held element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host ProjectLocation and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.ProjectLocation), typeof(IProjectLocation), typeof(ProjectLocation))]
    public class ProjectLocation : Instance, IProjectLocation
    {
        public ProjectLocation(DB.ProjectLocation projectLocation)
            : base(projectLocation)
        {
        }

        protected ProjectLocation()
            : base((DB.Instance)null)
        {
        }

        /// <summary>
        /// Throws InvalidCastException if the held element is not a host ProjectLocation.
        /// </summary>
        public DB.ProjectLocation RvtProjectLocation => (DB.ProjectLocation)RvtElement;
    }
}
