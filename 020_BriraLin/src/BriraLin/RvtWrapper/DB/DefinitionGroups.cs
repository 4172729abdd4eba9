/*
 * Wraps the host's collection of shared-parameter definition groups. Lookups, creation and
 * enumeration go to the held host object, and every group that comes back becomes an
 * IDefinitionGroup through Utils.Wrap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host DefinitionGroups and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.DefinitionGroups), typeof(IDefinitionGroups), typeof(DefinitionGroups))]
    public class DefinitionGroups : IDefinitionGroups
    {
        public DB.DefinitionGroups RvtDefinitionGroups { get; private set; }

        public DefinitionGroups(DB.DefinitionGroups definitionGroups)
        {
            RvtDefinitionGroups = definitionGroups;
        }

        public int Size => RvtDefinitionGroups.Size;

        /// <summary>
        /// This is computed from Size rather than read from the host, so it is true exactly when
        /// Size is 0.
        /// </summary>
        public bool IsEmpty => RvtDefinitionGroups.Size == 0;

        public IDefinitionGroup get_Item(string name) => Utils.Wrap<IDefinitionGroup>(RvtDefinitionGroups.get_Item(name));

        public IDefinitionGroup Create(string name) => Utils.Wrap<IDefinitionGroup>(RvtDefinitionGroups.Create(name));

        /// <summary>
        /// The as cast yields null instead of throwing when the wrapper's host object is not a
        /// DefinitionGroup, and that null is then handed to the host.
        /// </summary>
        public bool Contains(IDefinitionGroup definitionGroup) => RvtDefinitionGroups.Contains(Convert.getRevitObject(definitionGroup) as DB.DefinitionGroup);

        /// <summary>
        /// This only drops the reference and leaves the host collection untouched; every other
        /// member reads the now-null property afterwards.
        /// </summary>
        public void Dispose() => RvtDefinitionGroups = null;

        public IEnumerator<IDefinitionGroup> GetEnumerator() => RvtDefinitionGroups.Cast<object>().Select(x => Utils.Wrap<IDefinitionGroup>(x)).GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
