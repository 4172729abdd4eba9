/*
 * Pairs one component type with its model instances and places that type in one of three
 * categories used to order the analysis. ComponentTypeCategory checks the decoration set of seven
 * enum members first. It then checks the special set, compared by integer code, and falls back to
 * common. A type matching both sets would therefore count as decoration.
 */
using System.Collections.Generic;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Geometry.Geometry.ZhuGeometries;

namespace BriraLin.RAC.Geometry.Core {
  /// <summary>
  /// 构件几何分析的一个Category就是一类构件的集合
  /// </summary>
  class GeometryAnalysisCategory {
    public GeometryAnalysisCategory() {
    }

    #region 属性
    /// <summary>
    /// 获取或设置构件的类型
    /// </summary>
    public BriraLin.RAC.Core.DB.Component.Types.ComponentType ComponentType {
      get;
      set;
    }

    /// <summary>
    /// 获取或设置构件实例集合
    /// </summary>
    public IList<BriraLin.RAC.Core.DB.Component.Instances.ModelInstance> ModelInstances {
      get;
      set;
    }

    /// <summary>
    /// 构件分类属性
    /// </summary>
    public ComponentTypeCategory ComponentTypeCategory {
      // Checked in the order decoration, special, common; GeometryAnalysisDoc sorts its groups by
      // this value.
      get {
        ComponentTypeCategory componentTypeCategory;
        if (IsZhuangShiType) {
          componentTypeCategory = ComponentTypeCategory.ZhuangShiCategory;
        }
        else if (IsSpecialType) {
          componentTypeCategory = ComponentTypeCategory.SpecialCategory;
        }
        else {
          componentTypeCategory = ComponentTypeCategory.CommonCategory;
        }
        return componentTypeCategory;
      }
    }

    /// <summary>
    /// 构件是否装修类型
    /// </summary>
    bool IsZhuangShiType {
      get {
        return this.ComponentType == ComponentType.QiangMian || this.ComponentType == ComponentType.QiangQun || this.ComponentType == ComponentType.TiJiao ||
               this.ComponentType == ComponentType.QiTaMian || this.ComponentType == ComponentType.TianPeng || this.ComponentType == ComponentType.DiMian ||
               this.ComponentType == ComponentType.WuMian;
      }
    }

    /// <summary>
    /// 构件是否特殊类型
    /// </summary>
    bool IsSpecialType {
      get {
        //特殊类型包括剪力墙、人防墙、连梁 对应的数词分别是50026 50018 50052
        //判断构件类型是不是人防墙
        bool isRenFangQiang = (int)this.ComponentType == 50018;
        //判断构件类型是不是剪力墙
        bool isJianLiQiang = (int)this.ComponentType == 50026;
        //判断构件类型是不是连梁
        bool isLianLiang = (int)this.ComponentType == 50052;
        // Any one of the three codes makes the type special; every other code falls through to
        // common unless it already matched the decoration set.
        return isJianLiQiang || isRenFangQiang || isLianLiang;
      }
    }

    #endregion
  }
}
