using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Geometry.Core.BanGeometries;

namespace BriraLin.RAC.Geometry.Core
{
    /// <summary>
    /// Регион этажа
    /// </summary>
    public partial class LevelRegion
    {
        private ModelInstance _modelInstance;
        private double _bottomLevel;
        private double _topLevel;

        /// <summary>
        /// Создает LevelRegion на основе существующего ModelInstance
        /// </summary>
        /// <param name="modelInstance">ModelInstance</param>
        public LevelRegion(ModelInstance modelInstance)
        {
            ModelInstance = modelInstance;
        }

        /// <summary>
        /// ModelInstance, представленный в виде LevelRegion
        /// </summary>
        public ModelInstance ModelInstance
        {
            get
            {
                return _modelInstance;
            }
            private set
            {
                _modelInstance = value;
            }
        }

        /// <summary>
        /// Координата Z верхней границы региона
        /// </summary>
        public double TopLevel
        {
            get
            {
                // Both levels start at 0 and the constructor sets neither, so each must be
                // assigned before it is read, or debug builds hit this assertion.
                Debug.Assert(_topLevel.NotEmpty());
                return _topLevel;
            }
            set
            {
                Debug.Assert(value.NotEmpty());
                _topLevel = value;
            }
        }

        /// <summary>
        /// Координата Z нижней границы региона
        /// </summary>
        public double BottomLevel
        {
            get
            {
                Debug.Assert(_bottomLevel.NotEmpty());
                return _bottomLevel;
            }
            set
            {
                Debug.Assert(value.NotEmpty());
                _bottomLevel = value;
            }
        }

        /// <summary>
        /// Высота
        /// </summary>
        public double Height
        {
            get
            {
                // No check that top is above bottom; if the levels are set the other way round the
                // height comes out negative.
                return TopLevel - BottomLevel;
            }
        }

        /// <summary>
        /// Возвращает true, если регион пересекает регион instance
        /// </summary>
        public bool IsIntersect(LevelRegion instance)
        {
            // Strict comparisons on both sides, so bands that only touch do not count as
            // overlapping. Example: this 0..3 and other 3..6 gives false; other 2.5..6 gives true.
            return instance.TopLevel.GreaterThan(BottomLevel) && instance.BottomLevel.LessThan(TopLevel);
        }
    }
}
