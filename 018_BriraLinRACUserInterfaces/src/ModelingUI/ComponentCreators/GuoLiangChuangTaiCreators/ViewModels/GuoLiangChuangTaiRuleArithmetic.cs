/*
 * Turns the openings on one wall into layout entries for the lintel sill component being placed,
 * with widths converted from millimetres to feet. The three-argument constructor fixes the wall,
 * the rule data and the component type. AutoLayoutArithmetic then adds one entry for each opening
 * on the wall whose rule code is 支模结构热过梁. ManualLayout works from elements the user selected and
 * adds entries at the highest of them. Both methods append to the same LayoutInfos list, and
 * nothing here clears it, so repeated calls pile up entries. Unit conversion goes through an
 * IFeetUtils that is resolved lazily.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Interfaces;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Service;
using Microsoft.Practices.Prism.ViewModel;
using BriraLin.RvtWrapper.Core.Utilities;
using BriraLin.RvtWrapper.Core;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Common.Infrastructure;
using BriraLin.RAC.Core.AutoLayoutDatas;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GuoLiangChuangTaiCreators.Models;

namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GuoLiangChuangTaiCreators.ViewModels
{
    /// <summary>
    /// 过梁创台构件计算类
    /// </summary>
    public class GuoLiangChuangTaiRuleArithmetic
    {
        /// <summary>
        /// 过梁创台构件提供者
        /// </summary>
        public IGuoLiangChuangTaiProvider GuoLiangChuangTaiProvider { get; private set; }

        /// <summary>
        /// Backing field for UseFeetUtils. It stays null until the property is first read or a
        /// value is assigned through the setter.
        /// </summary>
        private IFeetUtils useFeetUtils;

        /// <summary>
        /// 米制(毫米)转英制(英尺)
        /// </summary>
        private IFeetUtils UseFeetUtils
        {
            get
            {
                // The converter is resolved from the application container on first access and
                // cached, so later reads reuse the same object. Assigning one through the setter
                // beforehand means the container is never asked.
                if (useFeetUtils == null)
                {
                    useFeetUtils = BriraLinApp.BriraLinInstance.Resolve<IFeetUtils>();
                }
                return useFeetUtils;
            }
            set { useFeetUtils = value; }
        }

        /// <summary>
        /// Leaves WallInstance, RuleViewModel and LayoutComponent null. WallCurve,
        /// AutoLayoutArithmetic and ManualLayout all read them, so an object built this way must
        /// not call those members.
        /// </summary>
        public GuoLiangChuangTaiRuleArithmetic()
        { }

        /// <summary>
        /// wall:墙构件，
        /// viewModel:ComboBox的下拉项实体，
        /// type:正在布置的构件类型
        /// </summary>
        public GuoLiangChuangTaiRuleArithmetic(ModelInstance wall, GuoLiangChuangTaiRuleData viewModel, ComponentType type)
        {
            WallInstance = wall;
            RuleViewModel = viewModel;
            LayoutComponent = type;
        }

        /// <summary>
        /// 墙构件
        /// </summary>
        public ModelInstance WallInstance { get; private set; }

        /// <summary>
        /// 当前布置在构件构件
        /// </summary>
        public ComponentType LayoutComponent { get; private set; }

        /// <summary>
        /// 规则值
        /// </summary>
        public GuoLiangChuangTaiRuleData RuleViewModel { get; private set; }

        /// <summary>
        /// 墙构件的线段
        /// </summary>
        public ICurve WallCurve { get { return WallInstance.Element.Curve; } }

        /// <summary>
        /// Readonly, so callers who keep the LayoutInfos reference always see the live list as
        /// entries are added.
        /// </summary>
        private readonly IList<GuoLiangChuangTaiLayoutInfo> layoutInfos = new List<GuoLiangChuangTaiLayoutInfo>();

        public IList<GuoLiangChuangTaiLayoutInfo> LayoutInfos { get { return layoutInfos; } }

        /// <summary>
        /// 自动布置算法
        /// </summary>
        private void AutoArithmetic(ICurve curve, ModelInstance wall, double width)
        {
            //获取墙体上对应的构件
            var wallLayoutComponents = ModelInstanceComponentUtil.GetModelInstanceWithOpeningInfo(wall);
            //根据构件的规则类型标识，分别对其进行布置
            foreach (var item in wallLayoutComponents)
            {
                // Only openings with rule code 支模结构热过梁 produce an entry. Every other rule code
                // matches no case and is skipped without notice.
                switch (item.RuleCode)
                {
                    case RuleCodes.支模结构热过梁:
                        var houDu = item.RefWallThicknessInFeet;
                        var kuaiDu = item.LayoutInfo.Width;
                        // Width is converted from millimetres to feet in place through ref; the
                        // thickness is already in feet, while Height and the other lengths are
                        // copied without conversion.
                        UseFeetUtils.MilimeterToFeet(ref kuaiDu);
                        // The insertion point is the opening element's midpoint. The angle is
                        // taken from the whole wall curve, so every entry produced for one wall
                        // shares the same rotation.
                        this.LayoutInfos.Add(new GuoLiangChuangTaiLayoutInfo
                        {
                            InsertPosition = item.Element.MidPoint,
                            Angle = RuleViewModel.ArithmeticTool.GetRotationAngle(WallCurve),
                            Width = kuaiDu,
                            Height = item.LayoutInfo.Height,
                            DirectionFacing = item.LayoutInfo.RightInOut,
                            ChuangZhiHeight = item.LayoutInfo.ChuangZhiHeight,
                            GuoLiangZhiHuModle = item.LayoutInfo.GuoLiangZhiHuModle,
                            DaBoWeiSunLeftLength=item.LayoutInfo.DaBoWeiSunLeftLength,
                            DaBoWeiSunLeftSection=item.LayoutInfo.DaBoWeiSunLeftSection,
                            DaBoWeiSunRightLength = item.LayoutInfo.DaBoWeiSunRightLength,
                            DaBoWeiSunRightSection = item.LayoutInfo.DaBoWeiSunRightSection,
                            GuoLiangLengthA=item.LayoutInfo.GuoLiangLengthA,
                            GuoLiangLengthB=item.LayoutInfo.GuoLiangLengthB,
                            XieChaLength=item.LayoutInfo.XieChaLength,
                            OpeningName=item.LayoutInfo.OpeningName,
                            WallThickness=houDu,
                            GuoLiangTypeA=item.LayoutInfo.GuoLiangTypeA,
                            GuoLiangTypeB=item.LayoutInfo.GuoLiangTypeB
                        });
                        break;
                }
            }


        }

        /// <summary>
        /// 获取自动布置后返回的构件
        /// </summary>
        public void AutoLayoutArithmetic()
        {
            // The entries come from the openings that GetModelInstanceWithOpeningInfo reports for
            // this wall, not from any user selection.
            AutoArithmetic(WallCurve, WallInstance, WallInstance.Element.Width);
        }

        /// <summary>
        /// 获取当前墙构件上的洞口元素
        /// </summary>
        private IList<ModelInstanceWithOpeningInfo> GetOpeningInfos(ModelInstance parentModelInstance)
        {
            var openingInfos = ModelInstanceComponentUtil.GetModelInstanceWithOpeningInfo(parentModelInstance);
            return openingInfos;
        }
        /// <summary>
        /// 判断是否是现浇过梁的规则类型
        /// </summary>
        /// <param name="modelInstanceOpeningInfo"></param>
        /// <returns></returns>
        private bool IsCCWithRuleCode(ModelInstanceWithOpeningInfo modelInstanceOpeningInfo)
        {
            // True only for 支模结构热过梁, the same rule code that AutoArithmetic lays out.
            if (modelInstanceOpeningInfo.RuleCode == RuleCodes.支模结构热过梁)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 找到过梁区域线段高度最高的曲线段所在的洞口构件，用于创建一个铺满整个区域的编辑构件框
        /// 只创建手动布置构件框
        /// </summary>
        public void ManualLayout(IList<IElement> wallSelectedMEPCurves)
        {
            //获取洞口构件
            var openingInfos = GetOpeningInfos(WallInstance);
            //定义手动布置的构件的线段信息
            List<IElement> wallCurveSegments = new List<IElement>();
            //存储区域内线段
            var originCurveSegments = wallSelectedMEPCurves;
            //遍历区域内选取线段
            foreach (var curveSegment in originCurveSegments)
            {
                // A selected element is kept only when no opening's bounding box, compared with
                // the element's box at tolerance 0, gives the result 2. If the wall has no
                // openings, every selected element is kept.
                if (!openingInfos.Any(info => info.InternalElement.GetBoundingBox().IsInOrOutSide(curveSegment.GetBoundingBox(), 0) == 2))
                {
                    wallCurveSegments.Add(curveSegment);
                }
            }
            //存储区域内线段中有效的规则类型所在的位置
            if (wallCurveSegments.Any())
            {
                //获取结果集中线段
                var newCurveSegment = wallCurveSegments.First();
                //找到最高线段
                var highestCurveSegment = newCurveSegment.Curve.GetWorldCurve(WallInstance.Element).GetHighestCurveSegment(WallInstance);
                //获取连续曲线的最高曲线段的两个端点所在的洞口构件
                var targetOpeningInfos = openingInfos.Where(info => highestCurveSegment.GetBox().IsInOrOutSide(info.InternalElement.GetBoundingBox(), 0.01) != 2).ToList();
                // Only the first kept element is used to find the highest segment. The targets are
                // the openings whose boxes, compared from that segment's box at tolerance 0.01,
                // give any result other than 2. Exactly one target yields a single entry at the
                // highest segment's midpoint. With no target at all, nothing is added.
                if (targetOpeningInfos.Count() == 1)
                {
                    //选取构件的宽度
                    var useKuanDu = targetOpeningInfos[0].LayoutInfo.Width;
                    var houdu = targetOpeningInfos[0].RefWallThicknessInFeet;
                    //转换成英尺
                    UseFeetUtils.MilimeterToFeet(ref useKuanDu);
                    string boName = string.Empty;
                    // With exactly one target this loop runs once, so boName ends up as that
                    // opening's BianHao.
                    foreach (var item in targetOpeningInfos)
                    {
                        boName = item.BianHao;
                    }
                    this.LayoutInfos.Add(new GuoLiangChuangTaiLayoutInfo
                    {
                        Angle = RuleViewModel.ArithmeticTool.GetRotationAngle(WallCurve),
                        Width = useKuanDu,
                        WallThickness = houdu,
                        DirectionFacing = targetOpeningInfos.First().LayoutInfo.RightInOut,
                        InsertPosition = highestCurveSegment.MidPoint,
                        OpeningName = boName
                    });
                }
                else if (targetOpeningInfos.Any())//有不在同一洞口构件上
                {
                    // With two or more targets, this finds the largest Z among the first points of
                    // the kept elements' world curves. It then adds an entry for every element
                    // whose first point reaches that Z. For example, start Z values of 3.0, 5.0
                    // and 5.0 give maxHeight 5.0 and two entries. Because the search starts at 0,
                    // elements that all start below Z 0 add nothing.
                    double maxHeight = 0;
                    foreach (var singleMEPCurve in wallCurveSegments)
                    {
                        if (singleMEPCurve.Curve.GetWorldCurve(WallInstance.Element).Points[0].Z >= maxHeight)
                        {
                            maxHeight = singleMEPCurve.Curve.GetWorldCurve(WallInstance.Element).Points[0].Z;
                        }
                    }
                    foreach (var singleCurveSegment in wallCurveSegments)
                    {
                        if (singleCurveSegment.Curve.GetWorldCurve(WallInstance.Element).Points[0].Z >= maxHeight)
                        {
                            //选取构件的宽度
                            var useKuanDu = targetOpeningInfos[0].LayoutInfo.Width;
                            var houdu = targetOpeningInfos[0].RefWallThicknessInFeet;
                            //转换成英尺
                            UseFeetUtils.MilimeterToFeet(ref useKuanDu);
                            this.LayoutInfos.Add(new GuoLiangChuangTaiLayoutInfo
                            {
                                Angle = RuleViewModel.ArithmeticTool.GetRotationAngle(WallCurve),
                                Width = useKuanDu,
                                WallThickness = houdu,
                                DirectionFacing = targetOpeningInfos.First().LayoutInfo.RightInOut,
                                InsertPosition = singleCurveSegment.Curve.GetWorldCurve(WallInstance.Element).MidPoint
                            });
                        }
                    }
                }
            }
        }
    }
}
