/*
 * Starts a Revit transaction, unnamed or named, by calling Start directly; neither overload
 * touches undo or redo history.
 */
using Autodesk.Revit.DB;

namespace BriraLin.RAC.UserInterfaces.Common.Utils
{
    public static class TransactionExtern
    {
        public static void StartAndResetUndoRedo(this Transaction transaction)
        {
            transaction.Start();
        }

        public static void StartAndResetUndoRedo(this Transaction transaction, string name)
        {
            transaction.Start(name);
        }
    }
}
