using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RvtWrapper.Core.DB;
using System;
using System.Collections.Generic;

namespace BriraLin.RAC.Core.Core.ProjectManager
{
    /// <summary>
    /// Project storeys and their link to model levels, with lookups by elevation, id and name.
    /// </summary>
    public interface IProjLayerManager
    {
        /// <summary>
        /// 楼层信息列表
        /// </summary>
        IList<Layer> Layers { get; }

        /// <summary>
        /// Raised when storeys change, so dependent views and data can refresh.
        /// </summary>
        event EventHandler<LayerModifiedEventArgs> LayerModified;

        /// <summary>
        /// 通过标高值获取楼层
        /// </summary>
        /// <param name="elevation"></param>
        /// <param name="isUnderground"></param>
        /// <returns></returns>
        Layer GetLayer( double elevation, bool isUnderground = false );

        /// <summary>
        /// 通过UniqueId获取楼层
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Layer GetLayer( Guid id );

        /// <summary>
        /// 通过楼层名称获取楼层
        /// </summary>
        /// <param name="name"></param>
        /// <param name="useSpace"></param>
        /// <param name="isExact"></param>
        /// <returns></returns>
        Layer GetLayer( string name, bool useSpace = true, bool isExact = false );

        /// <summary>
        /// 通过楼层名称获取Revit标高
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        ILevel GetLevel( string name );

        /// <summary>
        /// Drops the whole storey list.
        /// </summary>
        void Clear();

        /// <summary>
        /// 修改Revit标高
        /// </summary>
        /// <param name="levels"></param>
        void ModifyLevels( IList<ILevel> levels );

        /// <summary>
        /// 删除Revit标高
        /// </summary>
        /// <param name="levels"></param>
        void DeleteLevels( IList<ILevel> levels );

        /// <summary>
        /// 全量修改工程楼层信息
        /// </summary>
        /// <param name="layers"></param>
        void ModifyAllLayers( IList<Layer> layers );

        /// <summary>
        /// 将楼层列表转换成'|'分隔字符串
        /// </summary>
        /// <param name="layers"></param>
        /// <returns></returns>
        string ConvertLayersToString( IList<Layer> layers );

        /// <summary>
        /// 将'|'分隔字符串转换成楼层列表
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        IList<Layer> ConvertStringToLayers( string str );

        /// <summary>
        /// Reads building area from the project into the given storey only.
        /// </summary>
        void GetBuildingAreaFromProject( Layer layer );
        /// <summary>
        /// Same as above for every storey in the project.
        /// </summary>
        void GetBuildingAreaFromProject();

        /// <summary>
        ///  根据楼层名称获取在工程楼层列表中的索引位置
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        int GetLayerIndexByName( string name );
    }
}
