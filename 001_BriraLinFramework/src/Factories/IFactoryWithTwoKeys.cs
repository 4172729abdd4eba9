namespace BriraLin.Framework.Factories
{
  /// <summary>
  /// 接口IFactoryWithTwoKeys
  /// 简单工厂
  /// 带有两个键值
  /// key1期望值为生产方式对应key
  /// key2期望值为生产类型对应key
  /// </summary>
  /// <typeparam name="T">生产的产品类型</typeparam>
  /// <typeparam name="TKey1">第一个产品定义键值,输入参数</typeparam>
  /// <typeparam name="TKey2">第二个产品定义键值,输入参数</typeparam>
  public interface IFactoryWithTwoKeys<out T, in TKey1, in TKey2>
  {
    #region 接口IFactoryWithTwoKeys成员
    /// <summary>
    /// 方法GetProduct
    /// </summary>
    T GetProduct(TKey1 key1, TKey2 key2);
    #endregion
  }
}
