/*
 * Wraps a Revit transaction group, which bundles several transactions so they can be committed,
 * assimilated into one undo entry, or rolled back together. Both constructors need a Document
 * wrapper, and each method forwards to the single Revit group held here. As in Revit, Start must
 * come before Commit, Assimilate or RollBack.
 */
using Autodesk.Revit.UI;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    /// <summary>
    /// Class implementing a wrapper around Autodesk.Revit.DB.TransactionGroup
    ///  </summary>
    public class TransactionGroup : ITransactionGroup
    {
        /// <summary>
        /// Public so callers can reach the Revit group directly; only the constructors set it.
        /// </summary>
        public Autodesk.Revit.DB.TransactionGroup RvtTransactionGroup { get; private set; }

        public TransactionGroup(IDocument doc)
        {
            RvtTransactionGroup = new Autodesk.Revit.DB.TransactionGroup((doc as Document).ARvtDocument);
        }

        public TransactionGroup(IDocument doc, string name)
        {
            RvtTransactionGroup = new Autodesk.Revit.DB.TransactionGroup((doc as Document).ARvtDocument, name);
        }

        public void Dispose()
        {
            RvtTransactionGroup.Dispose();
        }

        /// <summary>
        /// Converts Revit's status through its integer value, so the returned TransactionStatus
        /// members must carry the same numbers as Revit's; every status-returning method below
        /// relies on this too.
        /// </summary>
        public TransactionStatus Assimilate()
        {
            return (TransactionStatus)((int)RvtTransactionGroup.Assimilate());
        }

        public TransactionStatus Commit()
        {
            return (TransactionStatus)((int)RvtTransactionGroup.Commit());
        }

        public string GetName()
        {
            return RvtTransactionGroup.GetName();
        }

        public TransactionStatus GetStatus()
        {
            return (TransactionStatus)((int)RvtTransactionGroup.GetStatus());
        }

        public bool HasEnded()
        {
            return RvtTransactionGroup.HasEnded();
        }

        public bool HasStarted()
        {
            return RvtTransactionGroup.HasStarted();
        }

        public TransactionStatus RollBack()
        {
            return (TransactionStatus)((int)RvtTransactionGroup.RollBack());
        }

        public void SetName(string name)
        {
            RvtTransactionGroup.SetName(name);
        }

        public TransactionStatus Start()
        {
            return (TransactionStatus)((int)RvtTransactionGroup.Start());
        }

        public TransactionStatus Start(string name)
        {
            return (TransactionStatus)((int)RvtTransactionGroup.Start(name));
        }
    }
}
