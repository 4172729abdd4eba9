/*
 * Wraps host failure handling options and bridges preprocessors between the two layers. A
 * wrapper-layer preprocessor set here is placed in a private adapter that the host calls, and
 * reading it back unwraps that adapter. Each setter returns the host's result wrapped again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RvtWrapper.DB
{
    using DB = Autodesk.Revit.DB;

    /// <summary>
    /// Holds a host FailureHandlingOptions and forwards each member to it.
    /// </summary>
    [Mappings.WrapperMapping(typeof(DB.FailureHandlingOptions), typeof(IFailureHandlingOptions), typeof(FailureHandlingOptions))]
    public class FailureHandlingOptions : APIObject, IFailureHandlingOptions
    {
        public FailureHandlingOptions(DB.FailureHandlingOptions failureHandlingOptions)
            : base(failureHandlingOptions)
        {
        }

        protected FailureHandlingOptions()
            : base((DB.APIObject)null)
        {
        }

        public DB.FailureHandlingOptions RvtFailureHandlingOptions => (DB.FailureHandlingOptions)RvtAPIObject;

        public bool IsValidObject => RvtFailureHandlingOptions.IsValidObject;

        /// <summary>
        /// Yields the wrapper-layer preprocessor only when the host holds an adapter made by this
        /// class. If no preprocessor is set, or one was set straight on the host, the as cast and
        /// ?. give null.
        /// </summary>
        public IFailuresPreprocessor GetFailuresPreprocessor() => (RvtFailureHandlingOptions.GetFailuresPreprocessor() as FailuresPreprocessorAdapter)?.Preprocessor;

        public IFailureHandlingOptions SetClearAfterRollback(bool clearAfterRollback) => Utils.Wrap<IFailureHandlingOptions>(RvtFailureHandlingOptions.SetClearAfterRollback(clearAfterRollback));

        /// <summary>
        /// A null preprocessor is passed on as null rather than as an adapter around null, whose
        /// PreprocessFailures call would dereference null.
        /// </summary>
        public IFailureHandlingOptions SetFailuresPreprocessor(IFailuresPreprocessor preprocessor) => Utils.Wrap<IFailureHandlingOptions>(RvtFailureHandlingOptions.SetFailuresPreprocessor(preprocessor == null ? null : new FailuresPreprocessorAdapter(preprocessor)));

        /// <summary>
        /// The host's preprocessor interface over a preprocessor of the wrapper layer: the host's
        /// failures accessor is wrapped for it and its result handed back.
        /// </summary>
        private class FailuresPreprocessorAdapter : DB.IFailuresPreprocessor
        {
            internal FailuresPreprocessorAdapter(IFailuresPreprocessor preprocessor)
            {
                Preprocessor = preprocessor;
            }

            internal IFailuresPreprocessor Preprocessor { get; }

            /// <summary>
            /// The host's accessor is wrapped for the call, and the wrapper result is cast to the
            /// host enum by its number.
            /// </summary>
            public DB.FailureProcessingResult PreprocessFailures(DB.FailuresAccessor failuresAccessor) =>
                (DB.FailureProcessingResult)Preprocessor.PreprocessFailures(Utils.Wrap<IFailuresAccessor>(failuresAccessor));
        }
    }
}
