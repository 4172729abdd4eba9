/*
 * An abstract base for method handlers that holds the table type, the data type string and the
 * library definition, each of which a subclass assigns through protected setters. It also exposes
 * the method manager that subclasses supply. GetNextMethodItemId derives a new item id from the
 * stored values read through DataProvider.
 */
namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Interfaces
{
    using System;
    using System.Linq;
    using BriraLin.RAC.Core.Core.MethodOfWorkManager;
    using Autodesk.Revit.DB;
    using BriraLin.RAC.Core.DB.Component.Types;
    using BriraLin.RAC.Core.DB.Component.Defines;
    using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Services;
    using BriraLin.RAC.Core.Core.RevitModel;

    /// <summary>
    /// 做法的基类
    /// 信息
    /// 类型
    /// 库类型
    /// 新删改管理
    /// 清单物理类型
    /// 
    /// 启用项目选择联动
    /// 自定义数据XML功能  项目类型 序列号
    /// 作法的属性Element
    /// 构件关联项
    /// </summary>
    public abstract partial class MethodHandlerBase
    {
        private IRevitModelManager revitModelManager;
        private DataProvider dataProvider;
        private ComponentType componentType;
        private string sxlx;
        private ComponentDefine componentDefine;
        /// <summary>
        /// 当前的做法管理类
        /// </summary>
        public abstract IMethodManager CurrentMethodManager { get; }

        /// <summary>
        /// Revit的项目管理类
        /// </summary>
        protected IRevitModelManager RevitModelManager
        {
            get
            {
                return this.revitModelManager;
            }
        }

        /// <summary>
        /// 写入数据的接口
        /// 用于定额做法及清单做法写入TreeDataCell及选项
        /// </summary>
        protected DataProvider DataProvider
        {
            get { return this.dataProvider; }
        }

        /// <summary>
        /// 数据库的表名称
        /// </summary>
        public virtual ComponentType ComponentType
        {
            get
            {
                return this.componentType;
            }

            protected set
            {
                this.componentType = value;
            }
        }

        /// <summary>
        ///  数据类型-定额做法或清单做法
        /// </summary>
        public virtual string Sxlx
        {
            get
            {
                return this.sxlx;
            }

            protected set
            {
                this.sxlx = value;
            }
        }

        /// <summary>
        /// 做法的库型
        /// </summary>
        public virtual ComponentDefine ComponentDefine
        {
            get
            {
                return this.componentDefine;
            }

            protected set
            {
                this.componentDefine = value;
            }
        }

        /// <summary>
        /// 创建做法项目的ID号
        /// </summary>
        /// <returns></returns>
        public int GetNextMethodItemId()
        {
            // 5000 is the base used only when there is no provider or no stored value.
            int theId = 5000;
            if (this.DataProvider==null)
                return theId + 1;
            // Reads the stored option values of the QdMethod id attribute of the QdMethod define.
            var list = this.DataProvider.List_DataOptionAttrs(
                    BriraLin.RAC.Core.DB.Component.Ids.ComponentDefineId.Define_QdMethod,
                    BriraLin.RAC.Core.DB.Component.Ids.ComponentDefineId.Attr_Symc_QdMethodId);
            if (list != null && list.Count > 0)
            {
                // Each value is converted to int, and the largest replaces 5000 outright. Stored
                // values of 5003 and 5010 give 5011, and a largest value of 12 gives 13, not 5001.
                // A value that Convert.ToInt32 cannot parse throws instead of being skipped.
                theId = Convert.ToInt32(list.Max<DataOptionAttrs>(delegate(DataOptionAttrs q) { return Convert.ToInt32(q.Value); }));
            }
            return theId + 1;
        }

        /// <summary>
        /// 创建做法显示项目的Sid号
        /// </summary>
        /// <returns></returns>
        public int GetNextMethodItemShowId()
        {
            int theId = 0;
            return theId + 1;
        }

        /// <summary>
        /// Does nothing, so ComponentType, Sxlx and ComponentDefine keep their default values until
        /// a subclass sets them.
        /// </summary>
        protected MethodHandlerBase()
        {
        }
    }
}
