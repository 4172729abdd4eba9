namespace BriraLin.Framework.Factories
{
  /// <summary>
  /// 接口IMetadataAttributeWithOneKey
  /// 只带有一个键值
  /// </summary>
  /// <typeparam name="TKey">产品定义键值类型</typeparam>
  public interface IMetadataAttributeWithOneKey<out TKey>
  {
    #region 接口IMetadataAttributeWithOneKey成员
    /// <summary>
    /// 属性Key
    /// 属性索引名，只读，声明类型TKey
    /// </summary>
    TKey Key { get; }

    /// <summary>
    /// 属性Priority
    /// 同键值产品的优先级，大者覆盖小者
    /// </summary>
    int Priority { get; }
    #endregion
  }
}
