/*
 * Exports an executor class under a contract type and carries an UndoRedoType key as MEF metadata,
 * so a one-key factory can pick an executor by operation type.
 */
using System;
using BriraLin.Framework.Factories;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.UndoRedo.DB;

namespace BriraLin.RAC.Impl.UndoRedo.Executor
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    [MetadataAttribute]
    public class ExecutorExportAttribute : ExportAttribute, IMetadataAttributeWithOneKey<UndoRedoType>
    {
        /// <summary>
        /// Set only by the two-argument constructor; the parameterless one leaves it at the enum's
        /// default value.
        /// </summary>
        public UndoRedoType Key { get; private set; }

        public int Priority { get; set; }

        public ExecutorExportAttribute() : base() { }

        public ExecutorExportAttribute(Type exportType, UndoRedoType key) : base(exportType)
        {
            Key = key;
        }
    }
}
