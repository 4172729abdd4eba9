using System.ComponentModel.Composition;
using BriraLin.RAC.Core.UndoRedo.DB;
using BriraLin.RAC.Core.UndoRedo.Executor;
using BriraLin.Framework.Factories;

namespace BriraLin.RAC.Impl.UndoRedo.Executor
{
    /// <summary>
    /// 数据库撤销/重做操作执行器/执行者（Executor）创建工厂。
    /// </summary>
    [Export(typeof(IUndoRedoExecutorFactory))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public  class UndoRedoExecutorFactory : FactoryWithOneKey<IUndoRedoExecutor, UndoRedoType>, IUndoRedoExecutorFactory
    {
    }
}
