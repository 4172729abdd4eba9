/*
 * Wraps the host's collection of parameter definitions in one group, turning each definition it
 * returns into an IDefinition through Utils.Wrap. The three Create overloads differ only in how
 * many of the host's optional settings they pass on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host Definitions and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.Definitions), typeof(IDefinitions), typeof(Definitions))]
    public class Definitions : IDefinitions
    {
        public DB.Definitions RvtDefinitions { get; private set; }

        public Definitions(DB.Definitions definitions)
        {
            RvtDefinitions = definitions;
        }

        public int Size => RvtDefinitions.Size;

        public bool IsEmpty => RvtDefinitions.Size == 0;

        public IDefinition get_Item(string name) => Utils.Wrap<IDefinition>(RvtDefinitions.get_Item(name));

        /// <summary>
        /// The ParameterType cast maps by underlying value, so the wrapper enum must keep the host
        /// enum's numbering. guid is passed by reference straight to the host, so the caller sees
        /// whatever the host writes into it.
        /// </summary>
        public IDefinition Create(string definitionName, ParameterType parameterType, bool isVisible, ref Guid guid) => Utils.Wrap<IDefinition>(RvtDefinitions.Create(definitionName, (DB.ParameterType)parameterType, isVisible, ref guid));

        public IDefinition Create(string definitionName, ParameterType parameterType, bool isVisible) => Utils.Wrap<IDefinition>(RvtDefinitions.Create(definitionName, (DB.ParameterType)parameterType, isVisible));

        public IDefinition Create(string definitionName, ParameterType parameterType) => Utils.Wrap<IDefinition>(RvtDefinitions.Create(definitionName, (DB.ParameterType)parameterType));

        /// <summary>
        /// A definition whose host object is not a DB.Definition becomes null through the as cast
        /// before the host sees it.
        /// </summary>
        public bool Contains(IDefinition definition) => RvtDefinitions.Contains(Convert.getRevitObject(definition) as DB.Definition);

        public void Dispose() => RvtDefinitions = null;

        public IEnumerator<IDefinition> GetEnumerator() => RvtDefinitions.Cast<object>().Select(x => Utils.Wrap<IDefinition>(x)).GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
