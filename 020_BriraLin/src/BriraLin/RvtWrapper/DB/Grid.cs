/*
 * Lets wrapper code read a host grid through IGrid: the mapping attribute pairs the host Grid type
 * with this class, and the host grid's curve comes back wrapped as ICurve.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host Grid and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.Grid), typeof(IGrid), typeof(Grid))]
    public class Grid : Element, IGrid
    {
        public Grid(DB.Grid grid)
            : base(grid)
        {
        }

        protected Grid()
            : base((DB.Element)null)
        {
        }

        public DB.Grid RvtGrid => (DB.Grid)RvtElement;

        /// <summary>
        /// Wraps the host curve anew on each read; a null host curve gives null, since Utils.Wrap
        /// returns the default for null.
        /// </summary>
        public ICurve Curve => Utils.Wrap<ICurve>(RvtGrid.Curve);
    }
}
