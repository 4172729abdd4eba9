/*
 * Adapts a host DefinitionFile to IDefinitionFile through the APIObject base. Filename comes
 * straight from the host, while Groups is wrapped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host DefinitionFile and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.DefinitionFile), typeof(IDefinitionFile), typeof(DefinitionFile))]
    public class DefinitionFile : APIObject, IDefinitionFile
    {
        public DefinitionFile(DB.DefinitionFile definitionFile)
            : base(definitionFile)
        {
        }

        protected DefinitionFile()
            : base((DB.APIObject)null)
        {
        }

        public DB.DefinitionFile RvtDefinitionFile => (DB.DefinitionFile)RvtAPIObject;

        public string Filename => RvtDefinitionFile.Filename;

        /// <summary>
        /// Wrapped on each read, so callers reach the host's groups only through IDefinitionGroups.
        /// </summary>
        public IDefinitionGroups Groups => Utils.Wrap<IDefinitionGroups>(RvtDefinitionFile.Groups);
    }
}
