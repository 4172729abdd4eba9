using System;
using System.Collections.Generic;
using BriraLin.GclZaojiaAPI.DB;

namespace BriraLin.GclZaojiaAPI.Zaojia
{
    /// <summary>
    /// Worksets form a tree keyed by parent Id.
    /// </summary>
    public interface IWorksetManager
    {
        /// <summary>
        /// Changed by SetActiveWorkset, and by AddWorkset when setActiveWorkset is true.
        /// </summary>
        Workset ActiveWorkset { get; }

        /// <summary>
        /// 向造价管理器中添加新Workset、或 存Workset
        /// </summary>
        /// <param name="workset">需要被添加或存储的Workset</param>
        void AddWorkset(Workset workset, bool setActiveWorkset = true);

        /// <summary>
        /// 从造价管理器中移除Workset
        /// </summary>
        /// <param name="workset">需要被移除的Workset</param>
        /// <returns>移除是否成功</returns>
        bool RemoveWorkset(Workset workset);

        /// <summary>
        /// 从造价管理器中取出Workset
        /// </summary>
        /// <param name="worksetId">工程段的Id</param>
        /// <returns>所取到的Workset</returns>
        Workset GetWorkset(Guid worksetId);

        /// <summary>
        /// 获取所有Worksets
        /// </summary>
        /// <returns>所有Worksets</returns>
        IList<Workset> GetAllWorksets();

        /// <summary>
        /// 获取某个Workset的所有子Worksets
        /// </summary>
        /// <param name="parentId">父Worksets的Id</param>
        /// <returns>子Worksets</returns>
        IList<Workset> GetChildWorksets(Guid parentId);

        /// <summary>
        /// 在WorksetManager中的所有Worksets
        /// </summary>
        IList<Workset> GetRootWorksets();

        /// <summary>
        /// 判断是否存在 某个parentId下 名称是name 的Workset
        /// </summary>
        /// <returns>存在则返回这个Workset，反之返回null</returns>
        Workset Exist(string name, Guid parentId);

        /// <summary>
        /// Also called implicitly by AddWorkset unless false is passed.
        /// </summary>
        void SetActiveWorkset(Workset workset);
    }
}
