/*
 * Carries Revit's duplicate-type-names args for the duration of one callback.
 */
using System;
using BriraLin.RvtWrapper.Core.DB;

namespace DuplicateTypeNames {
    internal class DuplicateTypeNamesHandlerArgsWrapper : IDuplicateTypeNamesHandlerArgs, IDisposable {
        private Autodesk.Revit.DB.DuplicateTypeNamesHandlerArgs m_revitArgs;
        internal Autodesk.Revit.DB.DuplicateTypeNamesHandlerArgs GetRevitArgs() {
            return m_revitArgs;
        }
        private void SetRevitArgs(Autodesk.Revit.DB.DuplicateTypeNamesHandlerArgs args) {
            m_revitArgs = args;
        }
        internal DuplicateTypeNamesHandlerArgsWrapper(Autodesk.Revit.DB.DuplicateTypeNamesHandlerArgs args) {
            SetRevitArgs(args);
        }
        /// <summary>
        /// Clears the held args, so GetRevitArgs returns null afterwards and a kept wrapper no
        /// longer reaches Revit's object.
        /// </summary>
        public void Dispose() {
            SetRevitArgs(null);
        }
    }
}
