/*
 * Pairs a component on the current floor with its matching component in the comparison source;
 * both sides are plain settable references with no checks.
 */
using BriraLin.RAC.Core.DB.Component.Instances;

namespace BriraLin.RAC.Core.BuildingAreaDatas
{
    /// <summary>
    /// 一个构件及其来源构件
    /// </summary>
    public class CopyAndSourceInstance
    {
        /// <summary>
        /// The parameterless constructor leaves both references null until they are set, which
        /// suits object-initializer use.
        /// </summary>
        public CopyAndSourceInstance()
        {
        } 

        /// <summary>
        /// 本层的构件
        /// </summary>
        private ModelInstance currentInstance;

        /// <summary>
        /// 本层的构件
        /// </summary>
        public ModelInstance CurrentInstance
        {
            get { return currentInstance; }
            set { currentInstance = value; }
        }

        /// <summary>
        /// 比较源中的构件
        /// </summary>
        private ModelInstance sourceInstance;

        /// <summary>
        /// 比较源中的构件
        /// </summary>
        public ModelInstance SourceInstance
        {
            get { return sourceInstance; }
            set { sourceInstance = value; }
        }
    }
}
