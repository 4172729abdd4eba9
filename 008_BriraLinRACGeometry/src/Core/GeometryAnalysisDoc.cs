/*
 * Holds a model and its instances and splits the instances into one GeometryAnalysisCategory per
 * component type, ordered by category. The constructor rejects a null model; ModelInstances is set
 * afterwards and may stay null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.Geometry.Core {
  /// <summary>
  /// 构件分析的文档
  /// </summary>
  class GeometryAnalysisDoc {
    public GeometryAnalysisDoc(BriraLin.RAC.Core.Core.RevitModel.IRevitModelBase revitModel) {
      if (revitModel == null)
        throw new Exception("RevitModel is null");
      this.RevitModel = revitModel;
    }

    #region 属性

    /// <summary>
    /// 获取或设置构件分析文档的数据项
    /// </summary>
    public BriraLin.RAC.Core.Core.RevitModel.IRevitModelBase RevitModel {
      get;
      private set;
    }

    /// <summary>
    /// 获取或设置构件
    /// </summary>
    public IList<ModelInstance> ModelInstances {
      get;
      set;
    }

    #endregion

    /// <summary>
    /// 获取构件以构件类别分组
    /// </summary>
    public IList<GeometryAnalysisCategory> GetGeometryAnalysisCategories() {
      List<GeometryAnalysisCategory> geometryAnalysisCategories = new List<GeometryAnalysisCategory>();

      if (this.ModelInstances != null) {
        // Groups come out in the order in which each TypeId first appears, and the key becomes the
        // category's ComponentType.
        var instanceTypeGroups = this.ModelInstances.GroupBy(instance => instance.ComponentDef.TypeId);
        geometryAnalysisCategories = instanceTypeGroups.Select(instanceTypeGroup => new GeometryAnalysisCategory {
          ComponentType = instanceTypeGroup.Key,
          ModelInstances = instanceTypeGroup.ToList()
        }).OrderBy(g => g.ComponentTypeCategory).ToList();
      }
      // A null ModelInstances yields an empty list, not null.
      return geometryAnalysisCategories;
    }
  }
}
