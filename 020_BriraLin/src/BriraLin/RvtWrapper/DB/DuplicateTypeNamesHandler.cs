/*
 * Bridges Revit's duplicate-type-names callback to a wrapper handler: the incoming args are
 * wrapped, handed to that handler, and its answer is cast back to Revit's action enum.
 */
using BriraLin.RvtWrapper.Core.DB;
using DuplicateTypeNames;

namespace BriraLin.RvtWrapper.DB {
    public class DuplicateTypeNamesHandler : Autodesk.Revit.DB.IDuplicateTypeNamesHandler {
        private IDuplicateTypeNamesHandler m_duplicateTypeNamesHandler;
        private IDuplicateTypeNamesHandler DuplicateTypeNamesHandlerImpl {
            get { return m_duplicateTypeNamesHandler; }
            set { m_duplicateTypeNamesHandler = value; }
        }
        public DuplicateTypeNamesHandler(IDuplicateTypeNamesHandler handler) {
            DuplicateTypeNamesHandlerImpl = handler;
        }
        public Autodesk.Revit.DB.DuplicateTypeAction OnDuplicateTypeNamesFound(Autodesk.Revit.DB.DuplicateTypeNamesHandlerArgs args) {
            using (DuplicateTypeNamesHandlerArgsWrapper argsWrapper = new DuplicateTypeNamesHandlerArgsWrapper(args)) {
                // The cast goes by numeric value, so the wrapper's action values must match
                // Revit's, and disposal afterwards detaches the args.
                return (Autodesk.Revit.DB.DuplicateTypeAction)DuplicateTypeNamesHandlerImpl.OnDuplicateTypeNamesFound(argsWrapper);
            }
        }
    }
}
