namespace BriraLin.Framework.UndoRedo
{
  /// <summary>
  /// 接口ICommand
  /// 命令接口
  /// </summary>
  public interface ICommand
  {
    #region ICommand接口成员
    /// <summary>
    /// 属性CommandName
    /// 命令名称,只读,string
    /// </summary>
    string CommandName { get; }
    /// <summary>
    /// 方法Do
    /// 执行操作
    /// </summary>
    void Do();
    /// <summary>
    /// 方法UnDo
    /// 撤销Do操作
    /// </summary>
    void UnDo();
    /// <summary>
    /// 方法ReDo
    /// 再重复操作
    /// </summary>
    void ReDo();
    #endregion
  }
}
