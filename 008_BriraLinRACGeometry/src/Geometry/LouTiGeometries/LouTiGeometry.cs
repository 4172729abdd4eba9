using BriraLin.RAC.Core;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.Geometry.Core.LouTiGeometries;
using BriraLin.RAC.Geometry.Core.LouTiGeometries.LouTiMembersGeometies;
using BriraLin.RvtWrapper.Core.DB;

namespace BriraLin.RAC.Geometry.Geometry.LouTiGeometries
{

    /// <summary>
    /// 此类的当前功能极为强大，所以一定得要初始化这个楼梯的构件完成之后才能使用。
    /// 不然直接获得该类里面的构件信息肯定是不正确的。
    /// 任何的关与楼梯的逻辑不一定都放在这个楼梯构件里面。主构件决定了子构件。
    /// </summary>
    public class LouTiGeometry : BaseGeometry,ILouTiGeometry
    {
        private ILouTiLiangGeometry _stairsBeamsGeometry;
        /// <summary>
        /// Get the Stairs beam geometry.
        /// </summary>
        public ILouTiLiangGeometry StairsBeamsGeometry
        {
            get { return _stairsBeamsGeometry; }
            private set { _stairsBeamsGeometry = value; }
        }

        private ILouTiBanGeometry _stairsLandingsGeometry;
        public ILouTiBanGeometry StairsLandingsGeometry
        {
            get { return _stairsLandingsGeometry; }
            // The solid is updated before the field is set, so a null value throws before anything
            // is stored.
            private set
            {
                UpdateSolid(value.Solid);
                _stairsLandingsGeometry = value;
            }
        }

        private ILouTiRunGeometry _stairRunsGeometry;
        public ILouTiRunGeometry StairsRunsGeometry
        {
            get { return _stairRunsGeometry; }
            private set { _stairRunsGeometry = value; }
        }

        private ILouTiZhiChengGeometry _stairsSupportsGeometry;
        public ILouTiZhiChengGeometry StairsSupportsGeometry
        {
            get { return _stairsSupportsGeometry; }
            private set { _stairsSupportsGeometry = value; }
        }
        private bool isMonolithic;

        public bool IsMonolithic
        {
            get { return isMonolithic; }
            set { isMonolithic = value; }
        }
       /// <summary>
        /// 如果这个坡道是根据平台生成的面来生成的，那么该属性将不为null
        /// </summary>
        private IMonolithicLouTiGeometry _monolithicFace;

        /// <summary>
        /// If the stairs is generated with the face of the STEP, then this node will not be null.
        /// </summary>
        public IMonolithicLouTiGeometry MonolithicFaces
        {
            get { return _monolithicFace; }
            private set { _monolithicFace = value; }
        }


        /// <summary>
        /// 合并楼梯所有子构件的实体，得到楼梯的原始实体。
        /// </summary>
        protected override ISolid AnalysisOriginalSolid()
        {
            // Starts from an empty solid, so a stair with no instances gives an empty solid.
            var solid = ApplicationFactory.Current.Solid();
            foreach (var instance in ModelComponentManager.GetInstances())
            {
                // Each instance's solid is read between BeginSplitE and EndSplitE, and the union
                // takes place inside that pair.
                instance.GetElement.BeginSplitE();
                solid = solid.Add(instance.GetSolid(), BooleanOperationsType.Union);
                instance.GetElement.EndSplitE();
            }
            return solid;
        }
    }
}
