using System;
using BriraLin.RvtWrapper.Core.UI;
using System.ComponentModel.Composition;

namespace BriraLin.RvtWrapper.UI
{
        /// <summary>
        /// Exported as a shared MEF part, so every importer of IRevitCommandIdStatic receives one
        /// instance that forwards to the static lookups below.
        /// </summary>
        [Export(typeof(IRevitCommandIdStatic))]
        [PartCreationPolicy (CreationPolicy.Shared)]

	public class RevitCommandIdStatic :IRevitCommandIdStatic
	{
		/// <summary>
		/// Gets the RevitCommandId from a known Revit command name.
		/// </summary>
		/// <param name="commandName">The command name.</param>
		/// <returns>RevitCommandId</returns>
        public static IRevitCommandId LookupCommandId(string commandName) {
          
                var name = commandName;
                // The native lookup result is wrapped when found, and a failed lookup returns null;
                // callers should check for a failed lookup before relying on the wrapper's members.
                var nativeId = Autodesk.Revit.UI.RevitCommandId.LookupCommandId(name);
                return nativeId == null ? null : new RevitCommandId(nativeId);
        }

        /// <summary>
        /// Gets the RevitCommandId from a known BriraLin.RvtWrapper.Core.UI.PostableCommand Enum
        /// </summary>
        /// <param name="postableCommand">The postable command.</param>
        /// <returns>RevitCommandId</returns>
        public static IRevitCommandId LookupPostableCommandId(PostableCommand postableCommand)
        {
                // The cast assumes the wrapper's PostableCommand enum has the same underlying
                // values as the native enum; a value with no native match is passed through
                // unchanged.
                return new RevitCommandId(Autodesk.Revit.UI.RevitCommandId.LookupPostableCommandId((Autodesk.Revit.UI.PostableCommand)postableCommand));
        }

        /// <summary>
        /// The explicit interface members let MEF consumers reach the static lookups through an
        /// instance.
        /// </summary>
        IRevitCommandId IRevitCommandIdStatic.LookupPostableCommandId(PostableCommand postableCommand)
        {
          return LookupPostableCommandId(postableCommand);
        }

        IRevitCommandId IRevitCommandIdStatic.LookupCommandId(string commandName)
        {
          return LookupCommandId(commandName);
        }
	}
}
