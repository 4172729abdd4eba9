/*
 * Holds the per-wall and per-room data used to judge which walls are exterior. WallData keeps a
 * wall's negative, positive and centre edge lines, its element and id, and a set of flags.
 * IsOutWallByRoom, IsOutWallByName and IsOutWallByFunction each return early once IsUnmade is set,
 * so the first of them to settle a wall decides it. AutoSetWallExterior then derives the exterior
 * mark from isIncludeWall and a JudgeMode unless manualSet is on, and ManualSetWallExterior turns
 * that flag on and overrides the mark. RoomData keeps a list of BoundingSegment, each pairing an
 * edge curve with a wall id.
 */
namespace BriraLin.RAC.UserInterfaces.UI.FindExternalWalls.Models
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using BriraLin.RAC.Core.Core.Property;
    using BriraLin.RAC.Core.DB.Component.Instances;
    using BriraLin.RAC.Core.Services.Geometry;
    using BriraLin.RvtWrapper.Core.DB;

    /// <summary>
    /// 墙边界。
    /// </summary>
    public partial class WallData
    {
        /// <summary>
        /// 墙模型管理。
        /// </summary>
        private static readonly BriraLin.RAC.Core.Core.RevitModel.IRevitModelManager revitModelManager;

        /// <summary>
        /// 是墙内边线。自动判断是墙内边线，最后判定是否需要反向。
        /// </summary>
        private bool? isIncludeWall;

        /// <summary>
        /// 重新设置了朝向。
        /// </summary>
        private bool orientationReset;

        /// <summary>
        /// 房间边界
        /// </summary>
        private bool isEdge;

        /// <summary>
        /// 非独立墙
        /// </summary>
        private bool isUnmade;

        /// <summary>
        /// 墙开洞
        /// </summary>
        private bool isOpen;

        /// <summary>
        /// 边线。
        /// </summary>
        private EdgeInformation negativeLine;

        private EdgeInformation positiveLine;
        private EdgeInformation centerLine;

        /// <summary>
        /// Exterior mark written by the IsOutWallBy* checks, AutoSetWallExterior and
        /// ManualSetWallExterior; IsExterior reads it only while WallExtraData is null.
        /// </summary>
        private bool isExterior;

        private BriraLin.RvtWrapper.Core.DB.IElementId id;

        private ModelInstance wallInstance;

        /// <summary>
        /// 被手动标记为外墙
        /// </summary>
        private bool manualSet;

        private bool isColored;

        /// <summary>
        /// 墙体颜色
        /// </summary>
        private IOverrideGraphicSettings overrideSettings;

        /// <summary>
        /// 被修改颜色。
        /// </summary>
        private bool colorChanged;

        /// <summary>
        /// Yields null, the interface default, when no wall instance is set; the IsOutWallBy*
        /// methods call through it and through wallInstance without a check, so they need a
        /// non-null WallInstance.
        /// </summary>
        public BriraLin.RAC.Core.Core.Property.IPropertyManager PropertyManager
        {
            get
            {
                IPropertyManager result = default(IPropertyManager);
                if (this.wallInstance == null)
                {
                    return result;
                }
                return wallInstance.PropertyManager;
            }
        }


        /// <summary>
        /// Clears the exterior, edge and unmade flags so the wall can be judged again; manualSet,
        /// isOpen and isColored keep their values.
        /// </summary>
        private void InitExterior()
        {
            this.isExterior = false;
            this.isEdge = false;
            this.isUnmade = false;
        }

        /// <summary>
        /// Stores the three edge lines, the id and the instance as given, with no null checks;
        /// every bool flag starts false and isIncludeWall starts null.
        /// </summary>
        public WallData(EdgeInformation negativeLine, EdgeInformation positiveLine, EdgeInformation centerLine, BriraLin.RvtWrapper.Core.DB.IElementId id, BriraLin.RAC.Core.DB.Component.Instances.ModelInstance wallInstance)
        {
            this.NegativeLine = negativeLine;
            this.PositiveLine = positiveLine;
            this.CenterLine = centerLine;
            this.Id = id;
            this.WallInstance = wallInstance;
        }

        #region Methods

        /// <summary>
        ///  通过相邻房间判断是否是外墙
        /// </summary>
        public void IsOutWallByRoom()
        {
            // A wall already settled by an earlier check is skipped.
            if (this.IsUnmade)
            {
                return;
            }
            //状态为已输入墙编码时，不参与计算
            // 获取已编码的值
            string wallCode = PropertyManager.GetPropertyValue(this.wallInstance, this.wallInstance.GetCategory(), CommonPropertyManager.ProjectPropertyDefine.Pro_WallLuanMask);
            // A non-empty wall code means the wall is already coded: it is exterior only when the
            // stored exterior property reads 是, a code of "0" marks it open, and manualSet stops
            // AutoSetWallExterior from overwriting the result.
            if (!string.IsNullOrEmpty(wallCode))
            {
                this.isExterior = PropertyManager.GetPropertyStringValue(this.wallInstance, this.wallInstance.GetCategory(), CommonPropertyManager.ProjectPropertyDefine.Pro_WallLuanExterior) == "是";
           
                this.isOpen = wallCode == "0";
                this.IsUnmade = true;
                this.manualSet = true;
            }
        }

        /// <summary>
        /// 通过墙名称判断是否是外墙
        /// </summary>
        /// <param name="name"></param>
        public void IsOutWallByName(string name)
        {
            if (this.IsUnmade)
            {
                return;
            }
            // Any wall whose name property contains the given text becomes open and settled, with
            // isExterior untouched; Contains throws ArgumentNullException when name is null.
            if (this.PropertyManager.GetPropertyStringValue( this.wallInstance,this.wallInstance.GetCategory(), CommonPropertyManager.CommonPropertyDefine.CommonProps_Name).Contains(name))
            {
                this.isOpen = true;
                this.IsUnmade = true;

            }
        }

        /// <summary>
        ///  通过墙类型判断是否是外墙
        /// </summary>
        public void IsOutWallByFunction()
        {
            if (this.IsUnmade)
            {
                return;
            }
            bool value;

            string storedExterior = PropertyManager.GetPropertyValue(
                this.wallInstance, this.wallInstance.GetCategory(), CommonPropertyManager.ProjectPropertyDefine.Pro_WallLuanExterior);

            // Only a value that bool.TryParse accepts, such as "True" or "false" in any case,
            // settles the wall; anything else, null included, leaves isExterior and IsUnmade
            // unchanged.
            if (bool.TryParse(storedExterior,out value))
            {
                this.isExterior = value;
                this.IsUnmade = true;
            }
           
            // Runs whether or not the parse succeeded, so the open mark is cleared either way.
            if (isOpen)
            {
                this.isOpen = false;
            }
        }

        /// <summary>
        /// 是否外墙。 Where the wall has its kept record (the judgement's, or one the hand's mark made), its mark is the
        /// record's.
        /// </summary>
        public bool IsExterior
        {
            get
            {
                return this.WallExtraData == null ? this.isExterior : this.WallExtraData.IsExterior;
            }
        }
             
        /// <summary>
        /// 房间边界。
        /// </summary>
        internal bool IsEdge
        {
            get
            {
                return this.isEdge;
            }
            set
            {
                isEdge = value;
            }
        }

        /// <summary>
        /// 非独立墙
        /// </summary>
        internal bool IsUnmade
        {
            get
            {
                return this.isUnmade;
            }
            set
            {
                this.isUnmade = value;
            }
        }

        public EdgeInformation NegativeLine
        {
            get
            {
                return this.negativeLine;
            }
            private set
            {
                this.negativeLine = value;
            }
        }

        /// <summary>
        /// 墙外边线。
        /// </summary>
        public EdgeInformation PositiveLine
        {
            get
            {
                return this.positiveLine;
            }
            private set
            {
                this.positiveLine = value;
            }
        }


        public EdgeInformation CenterLine
        {
            get
            {
                return this.centerLine;
            }
            private set
            {
                this.centerLine = value;
            }
        }

        public BriraLin.RvtWrapper.Core.DB.IElementId Id
        {
            get
            {
                return this.id;
            }
            private set
            {
                this.id = value;
            }
        }

        /// <summary>
        /// 墙模型。
        /// </summary>
        public BriraLin.RAC.Core.DB.Component.Instances.ModelInstance WallInstance
        {
            get
            {
                return this.wallInstance;
            }
            private set
            {
                this.wallInstance = value;
            }
        }

        /// <summary>
        /// 墙体颜色
        /// </summary>
        public bool ColorChanged
        {
            get
            {
                return this.colorChanged;
            }
            set
            {
                this.colorChanged = value;
            }
        }

        /// <summary>
        /// 自动判定是否为外墙
        /// </summary>
        /// <param name="mode"></param>
        public void AutoSetWallExterior(JudgeMode mode)
        {
            // Walls marked by hand, or coded and caught by IsOutWallByRoom, keep their exterior
            // mark.
            if (!this.manualSet)
            {
                // isIncludeWall must have a value here, or .Value throws
                // InvalidOperationException. Example: IncludeRoom with isIncludeWall true gives
                // true, NegativeRoom with true gives false, and any other mode gives false before
                // the flip below.
                this.isExterior = (mode == JudgeMode.IncludeRoom && this.isIncludeWall.Value || mode == JudgeMode.NegativeRoom && !this.isIncludeWall.Value);
                // A reset orientation inverts the result, e.g. IncludeRoom with isIncludeWall true
                // ends as false.
                if (this.orientationReset)
                {
                    this.isExterior = !this.isExterior;
                }
            }
        }

        /// <summary>
        /// 手动设置墙的属性
        /// </summary>
        /// <param name="isOutWall"></param>
        public void ManualSetWallExterior(bool isOutWall)
        {
            // Once set, AutoSetWallExterior no longer changes isExterior for this wall. The wall's kept record (what
            // 确定 keeps) takes the mark too.
            this.manualSet = true;
            this.isExterior = isOutWall;
            if (this.WallExtraData != null)
            {
                this.WallExtraData.IsExterior = isOutWall;
            }
        }

        /// <summary>
        ///  被手动标记为外墙
        /// </summary>
        public bool ManualSet
        {
            get
            {
                return this.manualSet;
            }
            set
            {
                this.manualSet = value;
            }
        }

        /// <summary>
        /// Stores whatever graphic override settings a caller assigns; this class only holds and
        /// returns them.
        /// </summary>
        public BriraLin.RvtWrapper.Core.DB.IOverrideGraphicSettings OriginalColor
        {
            get
            {
                return this.overrideSettings;
            }
            set
            {
                this.overrideSettings = value;
            }
        }

        public bool IsColored
        {
            get
            {
                return this.isColored;
            }
            set
            {
                this.isColored = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// 当前房间数据。
    /// </summary>
    public partial class RoomData
    {
        /// <summary>
        /// Stays null when a constructor receives null input, so readers of WallSegmentList must
        /// allow for null.
        /// </summary>
        private System.Collections.Generic.List<BoundingSegment> wallSegmentList;

        /// <summary>
        /// Builds a new BoundingSegment per entry, so the two lists can be changed independently,
        /// though the copies still refer to the same curve and wall-id objects; a null source or
        /// source list leaves the list null.
        /// </summary>
        public RoomData(RoomData roomData)
        {
            if (roomData != null && roomData.WallSegmentList != null)
            {
                this.WallSegmentList = roomData.WallSegmentList.Select(segment => new BoundingSegment(segment)).ToList();
            }
        }

        /// <summary>
        /// ToList takes a snapshot, so later changes to the passed sequence do not show here.
        /// </summary>
        public RoomData(IEnumerable<BoundingSegment> wallSegmentList)
        {
            if (wallSegmentList != null)
            {
                this.WallSegmentList = wallSegmentList.ToList();
            }
        }

        #region 实体属性

        public System.Collections.Generic.List<BoundingSegment> WallSegmentList
        {
            get
            {
                return this.wallSegmentList;
            }
            private set
            {
                // Null is ignored, so once set the list is never replaced by null.
                if (null == value) { return;}
                this.wallSegmentList = value;
            }
        }
        #endregion

        #region 子类

        /// <summary>
        /// 返回并查集用
        /// </summary>
        public partial class BoundingSegment
        {
            private EdgeInformation curve;
            private IElementId wallId;

            /// <summary>
            /// Copies the curve and id references; a null other yields a segment whose curve and id
            /// are both null.
            /// </summary>
            public BoundingSegment(BoundingSegment other)
            {
                if (other != null)
                {
                    this.Curve = other.Curve;
                    this.WallId = other.WallId;
                }
            }

            public BoundingSegment(EdgeInformation curve, IElementId wallId)
            {
                this.Curve = curve;
                this.WallId = wallId;
            }

            #region 属性
            public EdgeInformation Curve
            {
                get
                {
                    return this.curve;
                }
                private set
                {
                    this.curve = value;
                }
            }

            /// <summary>
            /// 墙Id。
            /// </summary>
            public BriraLin.RvtWrapper.Core.DB.IElementId WallId
            {
                get
                {
                    return this.wallId;
                }
                private set
                {
                    this.wallId = value;
                }
            }
            #endregion
        }
        #endregion
    }
}
