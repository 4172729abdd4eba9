/*
 * Holds the geometry of a stair run built from a single solid, together with landing faces and
 * solids parsed from it. The constructor stores the solid and two minimum widths, one derived from
 * the step ratio. AnalysisStairsRun parses landing faces first and then cuts landing solids. The
 * parsed lists and the single-run flag are read through properties.
 */
#pragma warning disable 1591

namespace BriraLin.RAC.Geometry.Geometry.LouTiGeometries.StairsMembersGeometries.StairsRunGeometries
{
    using System;
    using System.Collections.Generic;
    using BriraLin.RvtWrapper.Core.DB;

    /// <summary>
    /// Класс свойств марша составной лестницы состоящий из одного ISolid
    /// </summary>
    public partial class MonolithicRunGeometry : BaseRunGeometry
    {
        #region поля
        private List<IFace> monolithicCuttedFaces;
        private XYZ runDirection;

        // Неизменяемые поля определяющие свойства марша
        private readonly ISolid marshSolid;
        private readonly double avTreadMinWidth;
        private readonly double minWidth;

        /// <summary>
        /// Read through IsSingleRun; the constructor leaves it unset, so it is false until
        /// assigned.
        /// </summary>
        private bool likeMonolith;

        // Результаты парсинга
        private IPlane marshGeomRef;
        private readonly IList<ISolid> landingGeomRef;
        private readonly IList<IFace> landingSideFaces;
        private readonly IList<IFace> landingTopFaces;
        private readonly IList<IFace> landingBottomFaces;
        private IFace boundingRamp;
        private readonly IList<ISolid> cachedOriginLandingSolids;
        private readonly IList<ISolid> cachedLandingSolids;

        /// <summary>
        /// The getter returns the stored list itself, so callers that change it change this
        /// object's state; only this class can replace it.
        /// </summary>
        public List<IFace> MonolithicCuttedFaces
        {
            get { return this.monolithicCuttedFaces; }

            private set { this.monolithicCuttedFaces = value; }
        }

        public IList<IFace> LandingSideFaces
        {
            get { return this.landingSideFaces; }
        }

        public IList<IFace> LandingBottomFaces
        {
            get { return this.landingBottomFaces; }
        }

        public IList<IFace> LandingTopFaces
        {
            get { return this.landingTopFaces; }
        }

        public bool IsSingleRun
        {
            get { return this.likeMonolith; }
        }

        #endregion

        #region конструктор
        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="marshSolid">Твердотельная геометрия</param>
        /// <param name="ascratio">Лестничный коэф ступени</param>
        /// <param name="minTreadWidth">Мин.ширина ступени из типа Revit</param>
        public MonolithicRunGeometry(ISolid marshSolid, double ascratio, double minTreadWidth,
            double minWidth)
        {
            this.marshSolid = marshSolid;
            // Math.Cos takes ascratio in radians. For example, ascratio 0 gives minTreadWidth
            // unchanged, and ascratio 0.5 with minTreadWidth 1.0 gives about 0.8776.
            this.avTreadMinWidth = Math.Cos(ascratio) * minTreadWidth;
            this.minWidth = minWidth;
        }
        #endregion
        
        #region свойства
        public XYZ RunDirection
        {
            get { return this.runDirection; }
            // No check is made, so null or a non-unit vector is stored as given.
            set { this.runDirection = value; }
        }
        #endregion

        /// <summary>
        /// Геометрический parser
        /// </summary>
        public void AnalysisStairsRun()
        {
            // Landing faces are parsed before landing solids are cut, and both calls must keep
            // that order.
            this.ParseLandingFaces();
            this.CutLandingSolids();
        }
    }
}
#pragma warning restore 1591
