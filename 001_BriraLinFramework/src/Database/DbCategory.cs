namespace BriraLin.Framework.Database
{
  /// <summary>
  /// 枚举DbCategory
  /// 数据库类型
  /// </summary>
  public enum DbCategory
  {
    /// <summary>
    /// Implicit values follow declaration order, so inserting a member renumbers later ones.
    /// </summary>
    Mdb,
    Accdb,
    SQLite,
    SQLServer,
    MySQL,
    Oracl,
    Others,
    /// <summary>
    /// Another product's database of Revit rules (its categories' report); no database of this product is one.
    /// </summary>
    RevitRule,
  }
}
