namespace BriraLin.Framework.Factories
{
  /// <summary>
  /// 接口IFactoryWithOneKey
  /// 简单工厂
  /// 只带有一个键值
  /// 假定工厂创造一个物品需要的材料都经过整理，存在一个材料仓库，每个材料有一个放置位置的标签
  /// 而工厂制造一个物品的步骤是已经设定好的
  /// 工厂要制造物品就只需要找到放置对应材料的放置位置键值
  /// </summary>
  /// <typeparam name="T">生产的产品类型</typeparam>
  /// <typeparam name="TKey">产品定义键值</typeparam>
  public interface IFactoryWithOneKey<out T, in TKey>
  {
    #region 接口IFactoryWithOneKey成员
    /// <summary>
    /// 方法GetProduct
    /// </summary>
    T GetProduct(TKey key);
    #endregion
  }
}
