/*
 * Computes a floor value by scaling the combined volume of the floor units by a room-derived XY
 * outline area over the floor's bounding-box XY area. A volume that is not positive is returned as
 * it is. Otherwise the code finds the rooms bound to the first floor and returns zero if there are
 * none. It then reads each room's first usable solid to build an outline and decide whether the
 * room covers the floor. It returns zero when an excluded room's outline is larger than the
 * boundary face area, and otherwise scales the volume by the outline area.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Calculate.PropertyAdapter;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Geometry;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;
using DateTime = System.DateTime;
using Guid = System.Guid;

namespace BriraLin.RAC.InitializationCalculators.ZhuangShiCalculators
{
    /// <summary>
    /// 地面Vm2
    /// </summary>
    [ComponentExport(typeof(IInitializationCalculator), ComponentType.DiMian, "Vm2")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class DiMianVm2Calculator
        : BaseCalculator, IInitializationCalculator
    {
        /// <summary>
        /// 地面Vm2
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public Core.DB.Property.InterResult Calculate(CalculatorOptions c)
        {
            var revitOptions = c.RevitCalculateContext.Resolve<IRevitCalculatorOptions>();
            var relationship = c.RevitCalculateContext.Resolve<IRevitRelationship>();

            //注意天花的复合构件按规则只选择了一个顶部构件.
            var floorOfAll = c.CalUnits;
            // The first calculation unit stands for the whole floor, so CalUnits must hold at
            // least one unit.
            var floorSelected = floorOfAll[0];
            // GetVolumeOfFloors also returns the thickness, which is later passed to
            // Uncross2DSolid to build the room's XY outline.
            var calVolume = GetVolumeOfFloors(floorOfAll, out var thickness);

            // A zero or negative composite volume short-circuits all room-based correction. Only
            // positive volumes fall through to the room logic.
            if (calVolume <= 0)                            //地面复合无体积.直接返回该体积.
            {
                return ToCreateInterResult(calVolume);
            }

            var rvtBuilding = revitOptions.RevitBuilding;
            var rvtProject = revitOptions.RevitBuilding.Inherit<IRvtProject>();

            // GetFloorsOfRooms maps floors to their bound rooms, and only the entry for
            // floorSelected is read below.
            var roomBoundFloor = relationship.GetFloorsOfRooms(floorOfAll);

            if (roomBoundFloor.ContainsKey(floorSelected) == false)         //如果无法找到地面依附的房间,将地面体积认为是0
            {
                return ToCreateInterResult(0);
            }

            var rooms = roomBoundFloor[floorSelected];       //获取地面所依附的支持房间

            // areaRoomNotIncluded2 holds the outline area of a room whose solid misses the floor
            // box. areaRoomBoundary holds the largest horizontal face area of a room that meets
            // the box with fewer than 7 faces. The two are compared after the loop.
            double areaRoomNotIncluded2 = 0, areaRoomBoundary = 0;
            // The outline is filled from the first solid that yields points and is then shared by
            // later rooms, until an excluded room clears it.
            var roomBodyXyCorrect = new List<IXYZ>();
            foreach (var boundRoom in rooms)
            {
                // includeThisRoom starts true when the room's location point lies outside the
                // floor box in XY. The face test below can also set it to true.
                var includeThisRoom = (!boundRoom.Location.Inherit<ILocationPoint>().Point.IsXYinBox(floorSelected.Box));

                var roomOption = rvtProject.GetSolidResultOption();
                var roomBody = boundRoom.Geometry(roomOption);               //获取足够精度的房间体

                foreach (var solid in roomBody.Solids.ToOfType<ISolid>())
                {
                    //算是在标准体积基础上再精细确认一下整体的底面积.
                    if (roomBodyXyCorrect.Count == 0)
                    {
                        // The outline is built only while the list is empty. A solid that yields
                        // no points moves on to the next solid of the same room.
                        roomBodyXyCorrect = solid.Uncross2DSolid(thickness);
                        if (roomBodyXyCorrect.Count == 0)
                        {
                            continue;
                        }
                    }

                    var interSolid = solid.IntersectionByBox(floorSelected.Box);

                    if (interSolid == null)         //房间视图范围与地面介质相交,但房间与地面无交角.
                    {
                        if (includeThisRoom)
                        {
                            areaRoomNotIncluded2 = roomBodyXyCorrect.GetMaxArea();
                        }
                    }
                    else                                        //地面与房间有交角部分.可能包含房间和视图范围相交的情况.
                    {
                        // With fewer than 7 faces, the largest XY face of the room solid supplies
                        // the boundary area. The room is included if that face meets the floor
                        // box.
                        if (interSolid.Faces.Size < 7)         //如果小于7个面,有范围区域与门窗相交的情况
                        {
                            var maxFace = solid.GetMaxXyFace();
                            areaRoomBoundary = maxFace.CalFaceArea();
                            if (maxFace.IntersectionByBox(floorSelected.Box) != null)
                            {
                                includeThisRoom = true;
                            }
                            //else 没有相交,则相信是房间与地面无相交,一个360度范围的地板被屋顶和墙包围在其中的情况,不属于该房间.
                        }
                    }
                    // Clearing the outline for an excluded room makes the next room rebuild it. If
                    // the last room is excluded, the outline area is 0 and so is the result.
                    if (includeThisRoom == false)
                    {
                        roomBodyXyCorrect.Clear();
                    }

                    // Only the first solid that gets this far is examined for each room.
                    break;                                  //后续solid一般不会存在.存在的情况一般是一个房间部分超出了范围,但后半截不在.
                }
            }

            // Example: a boundary face of 20 and an excluded outline of 25 give the floor a value
            // of zero.
            if (areaRoomBoundary != 0 && areaRoomNotIncluded2 > areaRoomBoundary)
            {
                return ToCreateInterResult(0);          //1,0部分归另外一个房间
            }

            // Example: calVolume 3.0, outline area 18 and box XY area 20 give 3.0 * 18 / 20 = 2.7.
            // An outline area of 0 returns 0 without dividing.
            var baseMenJi = roomBodyXyCorrect.GetMaxArea();
            //在基本公制面积上修正一点小误差.
            return ToCreateInterResult(baseMenJi == 0 ? 0 : calVolume * baseMenJi / floorSelected.Box.WxlOnly.Area);
        }
    }
}
