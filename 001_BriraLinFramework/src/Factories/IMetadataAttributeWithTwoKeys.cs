namespace BriraLin.Framework.Factories
{
  /// <summary>
  /// 接口IMetadataAttributeWithTwoKeys
  /// 具有两个键值
  /// </summary>
  /// <typeparam name="TKey1">第一个产品定义键值类型</typeparam>
  /// <typeparam name="TKey2">第二个产品定义键值类型</typeparam>
  public interface IMetadataAttributeWithTwoKeys<TKey1, TKey2>
  {
    #region 接口IMetadataAttributeWithTwoKeys成员
    /// <summary>
    /// 属性Key1
    /// 属性索引名1，只读，声明类型TKey1
    /// </summary>
    TKey1 Key1 { get; }
    /// <summary>
    /// 属性Key2
    /// 属性索引名2，只读，声明类型TKey2
    /// </summary>
    TKey2 Key2 { get; }
    #endregion
  }
}
