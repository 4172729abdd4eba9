namespace BriraLin.Framework.UndoRedo
{
  /// <summary>
  /// 接口ICommandManager
  /// 命令管理器
  /// </summary>
  public interface ICommandManager
  {
    #region ICommandManager接口成员
    /// <summary>
    /// 属性CanUndo
    /// 是否可以撤销
    /// </summary>
    bool CanUndo { get; }
    /// <summary>
    /// 属性CanRedo
    /// 是否可以重做
    /// </summary>
    bool CanRedo { get; }
    /// <summary>
    /// 属性NextUndoCommandName
    /// 获取下一个撤销操作的命令名称
    /// </summary>
    string NextUndoCommandName { get; }
    /// <summary>
    /// 属性NextRedoCommandName
    /// 获取下一个重做操作的命令名称
    /// </summary>
    string NextRedoCommandName { get; }
    /// <summary>
    /// 方法Do
    /// </summary>
    void Do(ICommand command);
    /// <summary>
    /// 方法UnDo
    /// 撤销上一个操作
    /// </summary>
    bool UnDo();
    /// <summary>
    /// 方法ReDo
    /// 重复上一个操作
    /// </summary>
    bool ReDo();
    /// <summary>
    /// 方法Reset
    /// 重置命令栈
    /// </summary>
    void Reset();
    #endregion
  }
}
