using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    /// <summary>
    /// Implements a transaction class that allows for interacting with the Revit transaction resource
    /// </summary>
    /// <remarks>The <see cref="Transaction"/> class is used to modify the Revit database.</remarks>
    public class Transaction : ITransaction
    {
        #region Properties

        private Autodesk.Revit.DB.Transaction _transaction;

        /// <summary>
        /// A reference to the parent Revit transaction object being wrapped
        /// </summary>
        public Autodesk.Revit.DB.Transaction RvtTransaction
        {
            get { return _transaction; }
            private set { _transaction = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// A constructor that allows for initializing an instance of the <see cref="Transaction"/> class
        /// </summary>
        /// <param name="doc">A <see cref="IDocument"/> object that references the Revit document</param>
        public Transaction(IDocument doc)
        {
            // Only the underlying document is kept; the wrapper never holds the IDocument itself,
            // so doc must be non-null and expose a Revit document at construction.
            RvtTransaction = new Autodesk.Revit.DB.Transaction(doc.ToRvtDb_Document());
        }

        /// <summary>
        /// A constructor that allows for initializing an instance of the <see cref="Transaction"/> class
        /// </summary>
        /// <param name="doc">A <see cref="IDocument"/> object that references the Revit document</param>
        /// <param name="name">The name for this transaction</param>
        public Transaction(IDocument doc, string name)
        {
            RvtTransaction = new Autodesk.Revit.DB.Transaction(doc.ToRvtDb_Document(), name);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Commits all changes made to the document while this transaction was open
        /// </summary>
        public TransactionStatus Commit()
        {
            // The cast relies on this library's TransactionStatus having the same underlying
            // values as the Revit enum; a member added or reordered on either side would map
            // silently to the wrong status.
            return (TransactionStatus)RvtTransaction.Commit();
        }

        /// <summary>
        /// Rolls back all changes made to the document while this transaction was open
        /// </summary>
        public TransactionStatus RollBack()
        {
            return (TransactionStatus)RvtTransaction.RollBack();
        }

        /// <summary>
        /// Returns the name assigned to this transaction in the past
        /// </summary>
        public string GetName()
        {
            return RvtTransaction.GetName();
        }

        /// <summary>
        /// Assigns a name to the transaction
        /// </summary>
        /// <param name="name">The name for the transaction</param>
        public void SetName(string name)
        {
            RvtTransaction.SetName(name);
        }

        /// <summary>
        /// Starts a new transaction. This transaction will be in effect until <see cref="Commit" /> or <see cref="RollBack"/> is called
        /// This transaction will be automatically rolled back if <see cref="Start"/> is called while there are
        /// other pending transactions
        /// </summary>
        /// <remarks>Starting this transaction will reset its failure handling options to null</remarks>
        public TransactionStatus Start()
        {
            // Start reports failure through its returned status, so callers should check it before
            // making changes.
            return (TransactionStatus)RvtTransaction.Start();
        }

        /// <summary>
        /// Starts a new transaction with the specified name. This transaction will be in effect until 
        /// <see cref="Commit" /> or <see cref="RollBack"/> is called. This transaction will be 
        /// automatically rolled back if <see cref="Start"/> is called while there are other pending transactions
        /// </summary>
        /// <remarks>Starting this transaction will reset its failure handling options to null</remarks>
        public TransactionStatus Start(string name)
        {
            return (TransactionStatus)RvtTransaction.Start(name);
        }

        /// <summary>
        /// Determines if a transaction has been committed or rolled back
        /// </summary>
        public bool HasEnded()
        {
            return RvtTransaction.HasEnded();
        }

        /// <summary>
        /// Return the status of the current transaction
        /// </summary>
        public TransactionStatus GetStatus()
        {
            return (TransactionStatus)RvtTransaction.GetStatus();
        }

        /// <summary>
        /// Returns an object containing the current transaction's failure handling options
        /// </summary>
        public IFailureHandlingOptions GetFailureHandlingOptions()
        {
            // A new wrapper is created on every call, so changes made to the returned object only
            // take effect after being passed back through SetFailureHandlingOptions.
            return new FailureHandlingOptions(RvtTransaction.GetFailureHandlingOptions());
        }

        /// <summary>
        /// Caches an object that represents error handling options to be used after the transaction is committed 
        /// </summary>
        /// <param name="failureHandlingOptions">The object that represents failure handling options</param>
        public void SetFailureHandlingOptions(IFailureHandlingOptions failureHandlingOptions)
        {
            // The argument must be this library's FailureHandlingOptions class; any other
            // IFailureHandlingOptions implementation throws InvalidCastException here, and null
            // throws NullReferenceException.
            RvtTransaction.SetFailureHandlingOptions(((FailureHandlingOptions)failureHandlingOptions).RvtFailureHandlingOptions);
        }

        /// <inheritdoc/>
        public void Dispose()
        {
            // Disposing goes straight to the Revit transaction, so the wrapper cannot be used
            // afterwards.
            _transaction.Dispose();
        }

        #endregion
    }
}
