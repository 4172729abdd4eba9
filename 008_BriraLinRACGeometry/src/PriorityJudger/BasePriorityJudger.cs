/*
 * Shared base for the priority judgers. It holds the Revit model manager and geometry manager,
 * which MEF fills through property imports, and a Priority value that each subclass sets in its
 * constructor to name its criterion. Callers use the public Judge, which hands both instances
 * unchanged to the subclass's JudgeDetail. The sign of the result tells which instance comes first
 * by that criterion, and 0 means no preference.
 */
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.Calculate.Geometry;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.CalculateEngine.PriorityJudgers;

namespace BriraLin.RAC.Geometry.PriorityJudger
{
    /// <summary>
    /// 优先判断抽象基类
    /// </summary>
    public abstract class BasePriorityJudger : IPriorityJudger
    {
        #region 导入对象

        /// <summary>
        /// Set by MEF composition after construction, so it is null inside constructors and until
        /// the judger is composed. Subclasses read CurrentModel from it when fetching geometry.
        /// </summary>
        private IRevitModelManager revitModelManager;

        /// <summary>
        /// Revit模型管理器
        /// </summary>
        [Import]
        protected IRevitModelManager RevitModelManager
        {
            get { return revitModelManager; }
            set { revitModelManager = value; }
        }

        /// <summary>
        /// Also filled by composition. The area, elevation, sectional-area and thickness judgers
        /// call it to get an instance's faces or solids.
        /// </summary>
        private IGeometryManager geometryManager;

        /// <summary>
        /// 几何管理器
        /// </summary>
        [Import]
        protected IGeometryManager GeometryManager
        {
            get { return geometryManager; }
            set { geometryManager = value; }
        }

        #endregion

        #region  属性

        /// <summary>
        /// Assigned through the protected setter in a subclass constructor. It keeps the enum's
        /// default value if a subclass never assigns it.
        /// </summary>
        private PriorityEnum priority;

        /// <summary>
        /// 当前构件的优先级
        /// </summary>
        public PriorityEnum Priority
        {
            get { return priority; }
            protected set { priority = value; }
        }

        #endregion



        #region 方法

        /// <summary>
        /// 比较器
        /// </summary>
        /// <param name="componentInstance"></param>
        /// <param name="otherComponentInstance"></param>
        /// <returns></returns>
        public int Judge(ModelInstance componentInstance, ModelInstance otherComponentInstance)
        {

            // Adds no checks of its own; any argument validation is left to the JudgeDetail
            // override.
            return JudgeDetail(componentInstance, otherComponentInstance);
        }



        /// <summary>
        /// 具体比较方法
        /// </summary>
        /// <param name="componentInstance"></param>
        /// <param name="otherComponentInstance"></param>
        /// <returns></returns>
        protected abstract int JudgeDetail(ModelInstance componentInstance, ModelInstance otherComponentInstance);

        #endregion





    }
}
