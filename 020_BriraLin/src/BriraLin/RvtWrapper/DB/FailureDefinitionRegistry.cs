/*
 * Gives the wrapper layer the host's failure definition registry. Lookups unwrap the id going in
 * and wrap the accessor coming out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host FailureDefinitionRegistry and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.FailureDefinitionRegistry), typeof(IFailureDefinitionRegistry), typeof(FailureDefinitionRegistry))]
    public class FailureDefinitionRegistry : APIObject, IFailureDefinitionRegistry
    {
        public FailureDefinitionRegistry(DB.FailureDefinitionRegistry failureDefinitionRegistry)
            : base(failureDefinitionRegistry)
        {
        }

        protected FailureDefinitionRegistry()
            : base((DB.APIObject)null)
        {
        }

        public DB.FailureDefinitionRegistry RvtFailureDefinitionRegistry => (DB.FailureDefinitionRegistry)RvtAPIObject;

        public bool IsValidObject => RvtFailureDefinitionRegistry.IsValidObject;

        /// <summary>
        /// The id goes through Convert.getRevitObject and an as cast, so anything that is not a
        /// host DB.FailureDefinitionId is passed on as null. The accessor found is wrapped with
        /// Utils.Wrap.
        /// </summary>
        public IFailureDefinitionAccessor FindFailureDefinition(IFailureDefinitionId id) => Utils.Wrap<IFailureDefinitionAccessor>(RvtFailureDefinitionRegistry.FindFailureDefinition(Convert.getRevitObject(id) as DB.FailureDefinitionId));

        /// <summary>
        /// Wraps every definition up front and returns them in a new list.
        /// </summary>
        public IList<IFailureDefinitionAccessor> ListAllFailureDefinitions() => RvtFailureDefinitionRegistry.ListAllFailureDefinitions().Select(x => Utils.Wrap<IFailureDefinitionAccessor>(x)).ToList();
    }
}
