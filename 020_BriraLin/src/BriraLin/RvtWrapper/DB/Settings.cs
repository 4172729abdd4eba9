/*
 * Wraps a host Settings object and exposes only its category collection, wrapped through
 * Utils.Wrap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host Settings and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.Settings), typeof(ISettings), typeof(Settings))]
    public class Settings : APIObject, ISettings
    {
        public Settings(DB.Settings settings)
            : base(settings)
        {
        }

        protected Settings()
            : base((DB.APIObject)null)
        {
        }

        public DB.Settings RvtSettings => (DB.Settings)RvtAPIObject;

        /// <summary>
        /// No wrapper is stored; each read passes the host's current categories through Utils.Wrap.
        /// </summary>
        public ICategories Categories => Utils.Wrap<ICategories>(RvtSettings.Categories);
    }
}
