/*
 * Turns a property-panel key into a number measured from an instance's geometry.
 * InterpreterPropertyText switches on the key and calls one protected helper. Each helper first
 * converts the ModelInstance into an IOutLine from the document named by
 * AddInInfoManager.DocumentName, then reads that outline's baseline, extensions or curves. Several
 * helpers also look up the wall statics by ModelId and pick the local rule whose ComponentType
 * matches them; in some of these, the rule's mode chooses between a width-times-length formula and
 * a geometry query on the baseline after its openings are filled from window instances. Helpers
 * return 0 when the instance has no ModelId, and an unknown key returns null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.GZCZInterface;
using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.RuleManager;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.ModelRelation;

namespace PropertyTextInterpretation
{
    using System.Linq;
    using BriraLin.RvtWrapper.Core;
    using BriraLin.RvtWrapper.Core.Creation;
    using BriraLin.RvtWrapper.Core.DB;
    using BriraLin.RvtWrapper.Core.Utilities;
    using BriraLin.RAC.Core.DB.Component.Type;
    using BriraLin.RAC.Core.DB.Component.Type.Impl;
    using BriraLin.RAC.Core.Paint;
    using BriraLin.GclZaojiaAPI.ModelEx.GclEntity;

    /// <summary>
    /// Exported as one shared part. The imported RevitModelManager supplies the document for every
    /// geometry conversion, and FeetUtils is passed to each conversion and also computes widths.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared), Export(typeof(IPropertyTextInterpreter))]
    class RevitPropertyTextInterpreter : IPropertyTextInterpreter
    {

        [Import]
        public IRevitModelManager RevitModelManager { get; set; }

        /// <summary>
        /// Used only by GetBeamVolumeValue and GetWallVolumeValue; the other rule-based helpers
        /// resolve ILocalRuleManager from ModelSet instead.
        /// </summary>
        [Import]
        public ILocalRuleManager LocalRuleManager { get; set; }
        [Import]
        public IFeetUtils FeetUtils { get; set; }
        [Import]
        public ICreationApplication CreationApplication { get; set; }

        #region  属性栏显示和解释
        /// <summary>
        /// 获得属性栏数据
        /// </summary>
        /// <returns></returns>
        public double? InterpreterPropertyText(ModelInstance modelInstance, string cellValue)
        {
            // Stays null when the key matches no case, which callers can tell apart from the 0
            // that a matching helper returns for an instance with no ModelId.
            double? datavalue = null;
            // Each key maps to exactly one helper, so a new property needs both a
            // PropertyTextConst case here and its own helper.
            switch (cellValue)
            {
                case PropertyTextConst.MinLengh:
                    datavalue = GetWallNumberValue(modelInstance);//W01
                    break;
                case PropertyTextConst.UnnormalbarPerimeter:
                    datavalue = GetBeamWattleValue(modelInstance);//W03
                    break;
                case PropertyTextConst.CirclePerimeter:
                    datavalue = GetWallWattleValue(modelInstance);//W04
                    break;
                case PropertyTextConst.Body1_2:
                    datavalue = GetBeamVolumeValue(modelInstance);//B07
                    break;
                case PropertyTextConst.Body2_2:
                    datavalue = GetWallVolumeValue(modelInstance);//W08
                    break;
                case PropertyTextConst.Body3_2:
                    datavalue = GetSubtractBeamVolumeValue(modelInstance);//B08
                    break;
                case PropertyTextConst.Body4_2:
                    datavalue = GetSubstractWallVolumeValue(modelInstance);//W09
                    break;
                case PropertyTextConst.Form1_2:
                    datavalue = GetBeamAreaValue(modelInstance);//B20
                    break;
                case PropertyTextConst.Form2_2:
                    datavalue = GetBeamSideValue(modelInstance);//B21
                    break;
                case PropertyTextConst.Form3_2:
                    datavalue = GetTwoSideValue(modelInstance);//W28
                    break;
                case PropertyTextConst.Form4_2:
                    datavalue = GettTopSideValue(modelInstance);//W29
                    break;
                case PropertyTextConst.Form5_2:
                    datavalue = GettBottomSideValue(modelInstance);//W30
                    break;

                case PropertyTextConst.Plate1_2:
                    datavalue = GetWrapAreaValue(modelInstance);//C01
                    break;
                case PropertyTextConst.Plate2_2:
                    datavalue = GetOpeningAreaValue(modelInstance);
                    break;
                case PropertyTextConst.Plate3_2:
                    datavalue = GetBottomAreaValue(modelInstance);//C02
                    break;
                case PropertyTextConst.Plate4_2:
                    datavalue = GetRoofingAreaValue(modelInstance);//C03
                    break;
                case PropertyTextConst.Plate5_2:
                    datavalue = GetPlateTopSideValue(modelInstance);//C06
                    break;
                case PropertyTextConst.Plate6_2:
                    datavalue = GetPlateBottomSideValue(modelInstance);//C07
                    break;
            }
            return datavalue;
        }
        /// <summary>
        /// 最短边长L  没有保存到数据库
        /// </summary>
        /// <param name="modelInstance"></param>
        /// <returns></returns>
        protected double? GetWallNumberValue(ModelInstance modelInstance)
        {
            // Finds the shortest side across the outline's baseline and extensions.
            IRevitModelUtils _revitModelUtils = ModelSet.Instance.GetObject<IRevitModelUtils>();
            double? shortEdge = 0;
            // Without a ModelId the default 0 is returned.
            if (null != modelInstance.ModelId)
            {
                IOutLine wall = modelInstance.ConvertGeometricInfoMessage(RevitModelManager.GetDocument(AddInInfoManager.DocumentName), FeetUtils);
                // The structural bounding type decides below whether the extensions take part when
                // a baseline exists.
                var stk = modelInstance.GetItem<int>(FLComponentType.Structure.STRUCTURAL_BOUNDING_TYPE);
                var bases = wall.GetModelBaseline();
                var exts = wall.GetExtensions();
                // With no baseline, the result is the smallest extension short side; for example,
                // {4, 2.5} gives 2.5. An empty extension list makes Min throw.
                if (bases == null)
                {
                    var shortSides = new OutLineList<double>() { Pls = exts.Select(item => item.GetShortSide()).ToList() }.Pls;
                    shortEdge = shortSides.Min();
                }
                else
                {
                    if (null != bases)
                    {
                        var shortSides = new OutLineList<double> { Pls = exts.Select(item => item.GetShortSide()).ToList() };
                        // A bounding type of 0 or no extensions uses the baseline's short side alone; otherwise the
                        // smaller of the baseline short side and the extensions' minimum is used,
                        // e.g. baseline 3 and extensions {5, 2} give 2.
                        shortEdge = 0 == stk || !shortSides.Pls.Any() ? bases.GetShortSide() : shortSides.Pls.Min() > bases.GetShortSide() ? bases.GetShortSide() : shortSides.Pls.Min();
                    }
                }
            }
            return shortEdge;
        }
        /// <summary>
        /// 横梁搂巢状态下周长cz  没有保存到数据库
        /// </summary>
        /// <param name="modelInstance"></param>
        /// <returns></returns>
        protected double? GetBeamWattleValue(ModelInstance modelInstance)
        {
            IRevitModelUtils _revitModelUtils = ModelSet.Instance.GetObject<IRevitModelUtils>();
            double? outLine = 0d;
            // Computed only when the beam's computing scope is set and the structure's computing
            // scope equals the area mode; otherwise 0 is returned.
            if (null != modelInstance.ModelId && null != modelInstance.ModelId && null != modelInstance.GetItem<string>(FLBeam.Beam.COMPUTING_SCOPE) && LocalRule.LocalCalculatingModeArea == modelInstance.GetItem<string>(FLComponentType.Structure.COMPUTING_SCOPE))
            {
                IOutLine wall = modelInstance.ConvertGeometricInfoMessage(RevitModelManager.GetDocument(AddInInfoManager.DocumentName), FeetUtils);
                var beams = wall.GetModelBaseline();
                var exts = wall.GetExtensions();
                // Four times the sum of the B outline values of the baseline and of every
                // extension, with a missing baseline counted as 0. For example, baseline 1.5 and
                // extensions {0.5, 1} give 4 × 3 = 12.
                outLine = 4 * ((beams?.GetModelBaseLineOutLine_B() ?? 0d) + exts.Aggregate(0d, (cur, i) => cur + i.GetModelBaseLineOutLine_B()));
            }
            return outLine;
        }
        /// <summary>
        /// 圆型外圈周长CY  没有保存到数据库
        /// </summary>
        /// <param name="modelInstance"></param>
        /// <returns></returns>
        protected double? GetWallWattleValue(ModelInstance modelInstance)
        {
            IRevitModelUtils _revitModelUtils = ModelSet.Instance.GetObject<IRevitModelUtils>();
            double? circlePerimeter = 0;
            IOutLine wall = null;
            // Same gate as GetBeamWattleValue but with the wall's computing scope; if it fails, 0
            // is returned.
            if (null != modelInstance.ModelId && null != modelInstance.GetItem<string>(FLWall.Wall.COMPUTING_SCOPE) && LocalRule.LocalCalculatingModeArea == modelInstance.GetItem<string>(FLComponentType.Structure.COMPUTING_SCOPE))
            {
                wall = modelInstance.ConvertGeometricInfoMessage(RevitModelManager.GetDocument(AddInInfoManager.DocumentName), FeetUtils);
                var wallBase = wall.GetModelBaseline();
                // First throws when the outline has no out curves; the null check below only
                // covers a null first curve.
                var firstItem = wall.GetOutCurve().First();
                if (null != wallBase && null != firstItem)
                {
                    // Only a round first baseline curve gives a value; any other shape keeps 0.
                    if (wall.IsRound(wallBase.GetOutCurve().First()))
                    {
                        // The radius is half the difference between the baseline's first radius
                        // and the outline's first radius. For example, radii 5 and 3 give 1, and
                        // the perimeter is 2π ≈ 6.28.
                        var radius = (wallBase.GetOutCurve().First().Radius - firstItem.Radius) / 2;
                        circlePerimeter = 2 * Math.PI * radius;
                    }
                }
            }
            return circlePerimeter;
        }
        /// <summary>
        /// 不规则梁截面体积VV  
        /// </summary>
        /// <param name="modelInstance"></param>
        /// <returns></returns>
        protected double? GetBeamVolumeValue(ModelInstance modelInstance)
        {
            IRevitModelUtils _revitModelUtils = ModelSet.Instance.GetObject<IRevitModelUtils>();
            double densityVolumeValue = 0d;
            IOutLine wall = null;
            if (null != modelInstance.ModelId)
            {
                wall = modelInstance.ConvertGeometricInfoMessage(RevitModelManager.GetDocument(AddInInfoManager.DocumentName), FeetUtils);
                var bases = wall.GetModelBaseline();// 横截面
                // A rule with the fixed name is passed to GetLocalRules, and its LocalRuleList is
                // read right after, so that call has to come before the lookup.
                LocalRule lr = new LocalRule
                {
                    Name = "默认"
                };
                LocalRuleManager.GetLocalRules(lr);
                // Null when the rule list is empty or the first rule has no volume mode.
                var beamType = lr.LocalRuleList.FirstOrDefault()?.CalculatingModeVolume;
                // Only a mode that passes CheckInputRealNumber is used; otherwise the volume stays
                // 0, with no fallback to a default mode.
                if (ComponentUtils.CheckInputRealNumber(beamType))
                {
                    densityVolumeValue = bases.GetVol(beamType);
                }
            }
            // The local is a plain double, so this helper never returns null.
            return densityVolumeValue;
        }
        
        /// <summary>
        /// 搂巢核心层体积 VV    
        /// </summary>
        /// <param name="modelInstance"></param>
        /// <returns></returns>
        protected double? GetWallVolumeValue(ModelInstance modelInstance)
        {
            IRevitModelUtils _revitModelUtils = ModelSet.Instance.GetObject<IRevitModelUtils>();
            double densityVolumeValue = 0d;
            IOutLine wall = null;
            if (null != modelInstance.ModelId)
            {
                wall = modelInstance.ConvertGeometricInfoMessage(RevitModelManager.GetDocument(AddInInfoManager.DocumentName), FeetUtils);
                var bases = wall.GetModelBaseline();// 横截面
                LocalRule wallType = new LocalRule
                {
                    Name = "默认"
                };
                LocalRuleManager.GetLocalRules(wallType);
                // No check is made here: an empty rule list or a missing mode falls back to
                // LocalRule.LocalCalculatingModeVolume, whereas GetBeamVolumeValue returns 0 in
                // that case.
                densityVolumeValue = bases.GetVol(wallType.LocalRuleList.FirstOrDefault()?.CalculatingModeVolume ?? LocalRule.LocalCalculatingModeVolume); //局部规则计算
            }
            return densityVolumeValue;
        }
        /// <summary>
        /// 异型梁扣減VV   
        /// </summary>
        /// <param name="modelInstance"></param>
        /// <returns></returns>
        protected double? GetSubtractBeamVolumeValue(ModelInstance modelInstance)
        {
            IRevitModelUtils _revitModelUtils = ModelSet.Instance.GetObject<IRevitModelUtils>();
            IReferencePointUtils pointUtil = ModelSet.Instance.GetObject<IReferencePointUtils>();
            ILocalRuleManager _localRuleManager = ModelSet.Instance.GetObject<ILocalRuleManager>();
            // An unnamed rule is loaded here, unlike the side-area helpers. The first entry whose
            // ComponentType equals the wall statics' Component_type decides the volume mode.
            LocalRule beamProperty = new LocalRule();
            var selfVolume = 0d;
            // The Zero value from the reference point utilities is handed to AllWall.GetAllWall
            // together with the object that FindWallObjByModelId returns for this ModelId.
            double zeroDouble = pointUtil.Zero;
            IOutLine wall;
            if (null != modelInstance.ModelId)
            {
                wall = modelInstance.ConvertGeometricInfoMessage(RevitModelManager.GetDocument(AddInInfoManager.DocumentName), FeetUtils);
                var wallStatics = AllWall.GetAllWall(_revitModelUtils.FindWallObjByModelId(RevitModelManager.GetDocument(AddInInfoManager.DocumentName), modelInstance.ModelId), zeroDouble);
                // A null result from GetAllWall, or no rule for its component type, leaves the
                // volume at 0.
                if (wallStatics != null)
                {
                    _localRuleManager.GetLocalRules(beamProperty);
                    var localRules =
                        beamProperty.LocalRuleList.FirstOrDefault(
                                t => t.ComponentType == wallStatics.Component_type);
                    if (localRules != null)
                    {
                        // Rebuilds the baseline's Openings from the component's window instances.
                        // Each window is converted against the same document, reduced to its
                        // baseline outline and tagged with this instance's structural bounding
                        // type. The assignment stays ahead of the GetVol call below, which runs on
                        // the baseline afterwards.
                        wall.GetModelBaseline().Openings = CopyUtils.DeepCopyList(InstanceDic.GetComponent(wall).WindowModelInstances).Select(item => new ModelOpening
                        {
                            ModelBaseline = item.ConvertGeometricInfoMessage(RevitModelManager.GetDocument(AddInInfoManager.DocumentName), FeetUtils).GetModelBaseline().OutLine,
                            StType = (StructureType)
                            modelInstance.GetItem(FLBeam.Beam.STRUCTURAL_BOUNDING_TYPE)
                        }).ToList();
                        // The rule's volume mode is passed as it is, even when null;
                        // GetSubstractWallVolumeValue substitutes the default mode at this step.
                        string type = localRules.CalculatingModeVolume;
                        selfVolume = wall.GetModelBaseline().GetVol(type);
                    }
                }
            }

            return selfVolume;
        }
        /// <summary>
        /// 搂巢核心层扣減VV  
        /// </summary>
        /// <param name="modelInstance"></param>
        /// <returns></returns>
        protected double? GetSubstractWallVolumeValue(ModelInstance modelInstance)
        {
            IRevitModelUtils _revitModelUtils = ModelSet.Instance.GetObject<IRevitModelUtils>();
            IReferencePointUtils pointUtil = ModelSet.Instance.GetObject<IReferencePointUtils>();
            ILocalRuleManager _localRuleManager = ModelSet.Instance.GetObject<ILocalRuleManager>();
            // Same flow as GetSubtractBeamVolumeValue: match a rule to the wall statics' component
            // type, rebuild the baseline openings from window instances, then read GetVol on the
            // baseline.
            LocalRule beamProperty = new LocalRule();
            var selfVolume = 0d;
            double zeroDouble = pointUtil.Zero;
            IOutLine wall;
            if (null != modelInstance.ModelId)
            {
                wall = modelInstance.ConvertGeometricInfoMessage(RevitModelManager.GetDocument(AddInInfoManager.DocumentName), FeetUtils);
                var wallStatics = AllWall.GetAllWall(_revitModelUtils.FindWallObjByModelId(RevitModelManager.GetDocument(AddInInfoManager.DocumentName), modelInstance.ModelId), zeroDouble);
                if (wallStatics != null)
                {
                    _localRuleManager.GetLocalRules(beamProperty);
                    var localRules =
                        beamProperty.LocalRuleList.FirstOrDefault(
                            t => t.ComponentType == wallStatics.Component_type);
                    if (localRules != null)
                    {
                        wall.GetModelBaseline().Openings = CopyUtils.DeepCopyList(InstanceDic.GetComponent(wall).WindowModelInstances).Select(item => new ModelOpening
                        {
                            ModelBaseline = item.ConvertGeometricInfoMessage(RevitModelManager.GetDocument(AddInInfoManager.DocumentName), FeetUtils).GetModelBaseline().OutLine,
                            StType = (StructureType)
                            modelInstance.GetItem(FLBeam.Beam.STRUCTURAL_BOUNDING_TYPE)
                        }).ToList();
                        // A matched rule without a volume mode falls back to
                        // LocalRule.LocalCalculatingModeVolume.
                        string type = localRules.CalculatingModeVolume ?? LocalRule.LocalCalculatingModeVolume;
                        selfVolume = wall.GetModelBaseline().GetVol(type);
                    }
                }
            }

            return selfVolume;
        }
        /// <summary>
        /// 长*高面积FZGH 
        /// </summary>
        /// <param name="modelInstance"></param>
        /// <returns></returns>
        protected double? GetBeamAreaValue(ModelInstance modelInstance)
        {
            IRevitModelUtils _revitModelUtils = ModelSet.Instance.GetObject<IRevitModelUtils>();
            double? funcX = 0;
            if (null != modelInstance.ModelId)
            {
                IOutLine wall = modelInstance.ConvertGeometricInfoMessage(RevitModelManager.GetDocument(AddInInfoManager.DocumentName), FeetUtils);
                var bases = wall.GetModelBaseline();
                var exts = wall.GetExtensions();
                // Without a baseline, the extensions' FuncGH values are summed and doubled; for
                // example, {3, 4} gives 14. With a baseline, only its own FuncGH is doubled and
                // the extensions are ignored.
                if (null == bases)
                {
                    var functions = new OutLineList<double> { Pls = exts.Select(p => p.GetFuncGH()).ToList() };
                    funcX = functions.Pls.Sum() * 2;
                }
                else
                {
                    funcX = 2 * bases.GetFuncGH();
                }
            }
            return funcX;
        }
        /// <summary>
        /// 单侧模板面积（异形梁）
        /// </summary>
        /// <param name="modelInstance"></param>
        /// <returns></returns>
        protected double? GetBeamSideValue(ModelInstance modelInstance)
        {
            IRevitModelUtils _revitModelUtils = ModelSet.Instance.GetObject<IRevitModelUtils>();
            double? beamArea = 0d;
            if (null != modelInstance.ModelId)
            {
                IOutLine wall = modelInstance.ConvertGeometricInfoMessage(RevitModelManager.GetDocument(AddInInfoManager.DocumentName), FeetUtils);
                var bases = wall.GetModelBaseline();
                var exts = wall.GetExtensions();
                // A baseline is required: without one the result stays 0 even if extensions exist.
                // With one, the baseline's B outline is added to each extension's; for example, 2
                // plus {1, 0.5} gives 3.5.
                if (null != bases)
                {
                    beamArea = bases.GetModelBaseLineOutLine_B() + exts.Aggregate(0d, (cur, i) => cur + i.GetModelBaseLineOutLine_B());
                }
            }
            return beamArea;
        }
        /// <summary>
        /// 左右侧模板面积cz 没有保存到数据库
        /// </summary>
        /// <param name="modelInstance"></param>
        /// <returns></returns>
        protected double? GetTwoSideValue(ModelInstance modelInstance)
        {
            IRevitModelUtils _revitModelUtils = ModelSet.Instance.GetObject<IRevitModelUtils>();
            IReferencePointUtils pointUtil = ModelSet.Instance.GetObject<IReferencePointUtils>();
            ILocalRuleManager _localRuleManager = ModelSet.Instance.GetObject<ILocalRuleManager>();
            double? walltwoSideValue = 0d;
            var zeroDouble = pointUtil.Zero;
            if (null != modelInstance.ModelId)
            {
                IOutLine wall = modelInstance.ConvertGeometricInfoMessage(RevitModelManager.GetDocument(AddInInfoManager.DocumentName), FeetUtils);
                var WallStatics = AllWall.GetAllWall(_revitModelUtils.FindWallObjByModelId(RevitModelManager.GetDocument(AddInInfoManager.DocumentName), modelInstance.ModelId), zeroDouble);
                var bases = wall.GetModelBaseline();
                // No wall statics, or no fixed-name rule entry for their component type, leaves
                // the result at 0.
                if (WallStatics != null)
                {
                    var wallLocalRule = new LocalRule
                    {
                        Name = "默认"
                    };
                    _localRuleManager.GetLocalRules(wallLocalRule);
                    var localConstSetList = wallLocalRule.LocalRuleList.FirstOrDefault(
                        t => t.ComponentType == WallStatics.Component_type);
                    if (localConstSetList != null)
                    {
                        // In the CalculateMode1forbidden mode, the area comes from the baseline
                        // width converted by WidthValue. WidthValue is given the drawing length,
                        // the G-WALL argument, the drawing transform and the unit, and the
                        // converted width is multiplied by the baseline length and counted twice.
                        // For example, width 0.2 and length 5 give 2.
                        if (localConstSetList.CalculatingModelArea ==
                            LocalRule.CalculateMode1forbidden)
                        {
                            decimal widthVal = FeetUtils.WidthValue(bases.Width, _revitModelUtils.GetDwgLength(),
                                "G-WALL",
                                _revitModelUtils.GetDwgTransParam(), _localRuleManager.GetUnit().ToString());
                            // WidthValue returns a decimal, which is converted to double before
                            // the multiplication.
                            var valueDouble = (2 * Convert.ToDouble(widthVal) * bases.Length);
                            walltwoSideValue = valueDouble;
                        }
                        else
                        {
                            // In any other mode, the window openings are attached to the baseline
                            // first, and then GetVol is read with the area mode.
                            wall.GetModelBaseline().Openings = CopyUtils.DeepCopyList(InstanceDic.GetComponent(wall).WindowModelInstances).Select(item => new ModelOpening
                            {
                                ModelBaseline = item.ConvertGeometricInfoMessage(RevitModelManager.GetDocument(AddInInfoManager.DocumentName), FeetUtils).GetModelBaseline().OutLine,
                                StType = (StructureType)modelInstance.GetItem(FLWall.Wall.STRUCTURAL_BOUNDING_TYPE)
                            }).ToList();
                            walltwoSideValue = (wall.GetModelBaseline()).GetVol(LocalRule.LocalCalculatingModeArea);
                        }
                    }

                }
            }
            return walltwoSideValue;
        }
        /// <summary>
        /// 顶部模板面积cz
        /// </summary>
        /// <param name="modelInstance"></param>
        /// <returns></returns>
        protected double? GettTopSideValue(ModelInstance modelInstance)
        {
            IRevitModelUtils _revitModelUtils = ModelSet.Instance.GetObject<IRevitModelUtils>();
            IReferencePointUtils pointUtil = ModelSet.Instance.GetObject<IReferencePointUtils>();
            ILocalRuleManager _localRuleManager = ModelSet.Instance.GetObject<ILocalRuleManager>();
            double? walltopSideValue = 0;
            double zeroDouble = pointUtil.Zero;
            IOutLine wall = null;
            if (null != modelInstance.ModelId)
            {
                wall = modelInstance.ConvertGeometricInfoMessage(RevitModelManager.GetDocument(AddInInfoManager.DocumentName), FeetUtils);
                var wallStatics = AllWall.GetAllWall(_revitModelUtils.FindWallObjByModelId(RevitModelManager.GetDocument(AddInInfoManager.DocumentName), modelInstance.ModelId), zeroDouble);
                if (wallStatics != null)
                {
                    LocalRule wallLocalRule = new LocalRule
                    {
                        Name = "默认"
                    };
                    _localRuleManager.GetLocalRules(wallLocalRule);
                    var localConstSetList = wallLocalRule.LocalRuleList.FirstOrDefault(
                        t => t.ComponentType == wallStatics.Component_type);
                    if (localConstSetList != null)
                    {
                        // Same CalculateMode1forbidden formula as GetTwoSideValue but for a single
                        // face, width times length; for example, 0.2 × 5 gives 1.
                        if (localConstSetList.CalculatingModelArea ==
                            LocalRule.CalculateMode1forbidden)
                        {
                            decimal widthVal = FeetUtils.WidthValue(wall.GetModelBaseline().Width,
                                _revitModelUtils.GetDwgLength(), "G-WALL", _revitModelUtils.GetDwgTransParam(),
                                _localRuleManager.GetUnit().ToString());
                            var valueDouble = Convert.ToDouble(widthVal) * (wall?.GetModelBaseline().Length);
                            walltopSideValue = valueDouble;
                        }
                        else
                        {
                            // In other modes the windows become baseline openings before
                            // GetTopArea is read.
                            wall.GetModelBaseline().Openings = CopyUtils.DeepCopyList(InstanceDic.GetComponent(wall)
                                .WindowModelInstances)
                                .Select(item => new ModelOpening
                                {
                                    ModelBaseline =
                                        item.ConvertGeometricInfoMessage(
                                            RevitModelManager.GetDocument(AddInInfoManager.DocumentName),
                                            FeetUtils).GetModelBaseline().OutLine,
                                    StType =
                                        (StructureType)
                                            modelInstance.GetItem(FLWall.Wall.STRUCTURAL_BOUNDING_TYPE)
                                }).ToList();
                            walltopSideValue = (wall?.GetModelBaseline()).GetTopArea();
                        }
                    }
                }
            }
            return walltopSideValue;
        }
        /// <summary>
        /// 底部模板面积cz
        /// </summary>
        /// <param name="modelInstance"></param>
        /// <returns></returns>
        protected double? GettBottomSideValue(ModelInstance modelInstance)
        {
            IRevitModelUtils _revitModelUtils = ModelSet.Instance.GetObject<IRevitModelUtils>();
            IReferencePointUtils pointUtil = ModelSet.Instance.GetObject<IReferencePointUtils>();
            ILocalRuleManager _localRuleManager = ModelSet.Instance.GetObject<ILocalRuleManager>();
            double? wallBottomSideValue = 0;
            double zeroDouble = pointUtil.Zero;
            IOutLine wall = null;
            if (null != modelInstance.ModelId)
            {
                wall = modelInstance.ConvertGeometricInfoMessage(RevitModelManager.GetDocument(AddInInfoManager.DocumentName), FeetUtils);
                var wallStatics = AllWall.GetAllWall(_revitModelUtils.FindWallObjByModelId(RevitModelManager.GetDocument(AddInInfoManager.DocumentName), modelInstance.ModelId), zeroDouble);
                LocalRule wallLocalRule = new LocalRule
                {
                    Name = "默认"
                };
                // Works like GettTopSideValue except that the other modes read GetBottomArea. The
                // named rule is created before the statics check but is loaded only when statics
                // exist.
                if (wallStatics != null)
                {
                    _localRuleManager.GetLocalRules(wallLocalRule);
                    var localConstSetList = wallLocalRule.LocalRuleList.FirstOrDefault(
                        t => t.ComponentType == wallStatics.Component_type);
                    if (localConstSetList != null)
                    {
                        if (localConstSetList.CalculatingModelArea ==
                            LocalRule.CalculateMode1forbidden)
                        {
                            decimal widthVal = FeetUtils.WidthValue(wall.GetModelBaseline().Width,
                                _revitModelUtils.GetDwgLength(), "G-WALL",
                                _revitModelUtils.GetDwgTransParam(), _localRuleManager.GetUnit().ToString());
                            // Single face, as in the top-side helper; for example, width 0.2 and
                            // length 5 give 1.
                            var valueDouble = Convert.ToDouble(widthVal) * (wall.GetModelBaseline().Length);
                            wallBottomSideValue = valueDouble;
                        }
                        else
                        {
                            wall.GetModelBaseline().Openings = CopyUtils.DeepCopyList(InstanceDic.GetComponent(wall)
                                .WindowModelInstances)
                                .Select(item => new ModelOpening
                                {
                                    ModelBaseline =
                                        item.ConvertGeometricInfoMessage(
                                            RevitModelManager.GetDocument(AddInInfoManager.DocumentName),
                                            FeetUtils).GetModelBaseline().OutLine,
                                    StType =
                                        (StructureType)
                                            modelInstance.GetItem(FLWall.Wall.STRUCTURAL_BOUNDING_TYPE)
                                }).ToList();
                            wallBottomSideValue = (wall.GetModelBaseline()).GetBottomArea();
                        }
                    }
                }
            }
            return wallBottomSideValue;
        }
        /// <summary>
        /// 包覆总面积 FP 
        /// </summary>
        /// <param name="modelInstance"></param>
        /// <returns></returns>
        protected double? GetWrapAreaValue(ModelInstance modelInstance)
        {
            IRevitModelUtils _revitModelUtils = ModelSet.Instance.GetObject<IRevitModelUtils>();
            double wrapAreaValue = 0;
            IOutLine wall = null;
            if (null != modelInstance.ModelId)
            {
                wall = modelInstance.ConvertGeometricInfoMessage(RevitModelManager.GetDocument(AddInInfoManager.DocumentName), FeetUtils);
                var plate = wall.GetModelBaseline();
                var exts = wall.GetExtensions();
                // Without a baseline, only the first extension and its first hole are measured; a
                // non-null but empty extension list makes First throw in the check below. With a
                // baseline, the baseline is measured instead.
                if (null == plate)
                {
                    // A null extension list leaves 0; only the first hole is
                    // subtracted, e.g. area 10, slope, hole 2 gives 11.
                    if (null == exts || exts.First().HolesOutLine.Count == 0)
                    {
                        // Any slope other than exactly 0 scales the area by 1.3.
                        wrapAreaValue = null == exts ? 0d : !modelInstance.Floor_Slope.Equals(0d) ? (wall.GetExtensions())[0].ModelCurveArea() * 1.3 : (wall.GetExtensions())[0].ModelCurveArea();
                    }
                    else
                    {
                        // The 1.3 factor is applied to the outline area before the hole is
                        // subtracted, not to the hole.
                        wrapAreaValue = !modelInstance.Floor_Slope.Equals(0d) ? (wall.GetExtensions())[0].ModelCurveArea() * 1.3 - (wall.GetExtensions())[0].HolesOutLine.First().ModelCurveArea() : (wall.GetExtensions())[0].ModelCurveArea() - exts.First().HolesOutLine.First().ModelCurveArea();
                    }
                }
                else
                {
                    // On the baseline the same rule holds, and only the first hole is subtracted;
                    // any further holes are ignored.
                    if (0 == plate.HolesOutLine.Count)
                    {
                        // For example, a plate of area 10 without holes gives 10 when flat and 13
                        // when sloped.
                        wrapAreaValue = !modelInstance.Floor_Slope.Equals(0d) ? plate.ModelCurveArea() * 1.3 : plate.ModelCurveArea();
                    }
                    else
                    {
                        // For example, area 20 with a first hole of 4 gives 20 × 1.3 − 4 = 22 when
                        // sloped and 16 when flat.
                        wrapAreaValue = !modelInstance.Floor_Slope.Equals(0d) ? plate.ModelCurveArea() * 1.3 - plate.HolesOutLine.First().ModelCurveArea() : plate.ModelCurveArea() - plate.HolesOutLine.First().ModelCurveArea();
                    }
                }
            }
            return wrapAreaValue;
        }
        /// <summary>
        /// 洞口面积 KKmj 没有存储数据库
        /// </summary>
        /// <param name="modelInstance"></param>
        /// <returns></returns>
        protected double? GetOpeningAreaValue(ModelInstance modelInstance)
        {
            IRevitModelUtils _revitModelUtils = ModelSet.Instance.GetObject<IRevitModelUtils>();
            double? opeArea = 0d;
            // Computed only when the floor's computing scope is set and the structure's scope
            // equals the area mode; otherwise 0.
            if (null != modelInstance.ModelId && null != modelInstance.GetItem<string>(FLFloor.Floor.COMPUTING_SCOPE) && LocalRule.LocalCalculatingModeArea == modelInstance.GetItem<string>(FLComponentType.Structure.COMPUTING_SCOPE))
            {
                IOutLine wall = modelInstance.ConvertGeometricInfoMessage(RevitModelManager.GetDocument(AddInInfoManager.DocumentName), FeetUtils);
                // Without a baseline, the opening areas of all extensions are summed, each using
                // the number list under FLFloor.Floor.OPENNING_NUMBER. With a baseline, the list
                // under ModelInstance.OPENNING_NUMBER is passed to the baseline alone.
                opeArea = wall.GetModelBaseline() == null ? wall.GetExtensions().Sum(t => t.GetOpeningAreaValue(modelInstance.GetItem<List<int>>(FLFloor.Floor.OPENNING_NUMBER))) : wall.GetModelBaseline().GetOpeningAreaValue(modelInstance.GetItem<List<int>>(ModelInstance.OPENNING_NUMBER));
            }
            return opeArea;
        }
        /// <summary>
        /// 底部侧面面积FCMJ
        /// </summary>
        /// <param name="modelInstance"></param>
        /// <returns></returns>
        protected double? GetBottomAreaValue(ModelInstance modelInstance)
        {
            IRevitModelUtils _revitModelUtils = ModelSet.Instance.GetObject<IRevitModelUtils>();
            double? botArea = 0;
            IOutLine wall = null;
            if (null != modelInstance.ModelId)
            {
                wall = modelInstance.ConvertGeometricInfoMessage(RevitModelManager.GetDocument(AddInInfoManager.DocumentName), FeetUtils);
                // Extensions take over entirely when present. With none, the baseline's bottom
                // area is used; otherwise the extensions' bottom areas are summed, for example {2,
                // 3} gives 5 and the baseline is ignored.
                botArea = 0 == wall.GetExtensions().Count ? wall.GetModelBaseline().GetBottomArea() : wall.GetExtensions().Sum(t => t.GetBottomArea());
            }
            return botArea;
        }
        /// <summary>
        /// 顶部侧面面积PS
        /// </summary>
        /// <param name="modelInstance"></param>
        /// <returns></returns>
        protected double? GetRoofingAreaValue(ModelInstance modelInstance)
        {
            IRevitModelUtils _revitModelUtils = ModelSet.Instance.GetObject<IRevitModelUtils>();
            double roofingAreaValue = 0d;
            IOutLine wall = null;
            if (null != modelInstance.ModelId)
            {
                wall = modelInstance.ConvertGeometricInfoMessage(RevitModelManager.GetDocument(AddInInfoManager.DocumentName), FeetUtils);
                // Mirrors GetBottomAreaValue with top areas: the baseline is used only when there
                // are no extensions.
                roofingAreaValue = 0 == wall.GetExtensions().Count ? wall.GetModelBaseline().GetTopArea() : wall.GetExtensions().Sum(t => t.GetTopArea());
            }
            return roofingAreaValue;
        }
        /// <summary>
        /// 顶部面积 TDMJ
        /// </summary>
        /// <param name="modelInstance"></param>
        /// <returns></returns>
        protected double? GetPlateTopSideValue(ModelInstance modelInstance)
        {
            IRevitModelUtils _revitModelUtils = ModelSet.Instance.GetObject<IRevitModelUtils>();
            double? funcX = 0d;
            IOutLine wall;
            if (null != modelInstance.ModelId)
            {
                wall = modelInstance.ConvertGeometricInfoMessage(RevitModelManager.GetDocument(AddInInfoManager.DocumentName), FeetUtils);
                var bases = wall.GetModelBaseline();
                var curve = wall.GetRoundCurede();
                // The round curve's area is used only when there is no baseline and a curve
                // exists; in every other case the baseline's B outline is read, or 0 without a baseline.
                funcX = null == bases && null != curve ? curve.GetArea() : bases?.GetModelBaseLineOutLine_B() ?? 0d;
            }
            return funcX;
        }
        /// <summary>
        /// 底部面积 DBMJ
        /// </summary>
        /// <param name="modelInstance"></param>
        /// <returns></returns>
        protected double? GetPlateBottomSideValue(ModelInstance modelInstance)
        {
            IRevitModelUtils _revitModelUtils = ModelSet.Instance.GetObject<IRevitModelUtils>();
            double? funcX = 0d;
            IOutLine wall;
            if (null != modelInstance.ModelId)
            {
                wall = modelInstance.ConvertGeometricInfoMessage(RevitModelManager.GetDocument(AddInInfoManager.DocumentName), FeetUtils);
                var bases = wall.GetModelBaseline();
                var curve = wall.GetRoundCurede();
                // Uses the same expression as GetPlateTopSideValue, so both property keys read the
                // same geometry.
                funcX = null == bases && null != curve ? curve.GetArea() : bases?.GetModelBaseLineOutLine_B() ?? 0d;
            }
            return funcX;
        }
        #endregion
        #region 属性点击曲线查看
        /// <summary>
        /// 获取几何信息
        /// </summary>
        /// <param name="modelInstance"></param>
        /// <returns></returns>
        private IOutLine GetConvertToDocumentInfo(ModelInstance modelInstance)
        {
            IOutLine wall = null;
            // Returns null when the instance has no ModelId, so callers must check the result
            // before using it.
            if (null != modelInstance.ModelId)
            {
                wall = modelInstance.ConvertGeometricInfoMessage(RevitModelManager.GetDocument(AddInInfoManager.DocumentName), FeetUtils);
            }
            return wall;
        }

        #endregion

        /// <summary>
        /// Collects the outlines of the CEILINGTVOIDCOMPONENTTYPE and SEGMENTVOIDCOMPONENTTYPE
        /// paint types from the document that the group manager names for the component type. It
        /// keeps those that lie inside or cross the given outline's bounding box and wraps each one
        /// in a new ModelInstance.
        /// </summary>
        private IList<ModelInstance> GetVoids(IOutLine boundingBoxXYZ,ComponentType ctype)
        {
            IComponentGroupManager _componentGroupManager = ModelSet.Instance.GetObject<IComponentGroupManager>();
            ISelectFileUtils _selectFileUtils = ModelSet.Instance.GetObject<ISelectFileUtils>();
            var topCurveLoops = new List<IOutLine>();
            topCurveLoops.AddRange(_selectFileUtils.GetPaintModelInstanceRvtCurveLoopsByType(_componentGroupManager.GetDocumentName(ctype), PaintConst.CEILINGTVOIDCOMPONENTTYPE));
            topCurveLoops.AddRange(_selectFileUtils.GetPaintModelInstanceRvtCurveLoopsByType(_componentGroupManager.GetDocumentName(ctype), PaintConst.SEGMENTVOIDCOMPONENTTYPE));
            List<IOutLine> inbvList = new List<IOutLine>();
            foreach (var topCurveLoop in topCurveLoops)
            {
                // A null outline keeps no loops, so the method returns an empty list.
                if (boundingBoxXYZ != null)
                {
                    // Containment is tested first and intersection only otherwise, so each loop is
                    // added at most once.
                    if (boundingBoxXYZ.BoundingBoxContains(topCurveLoop))
                    {
                        inbvList.Add(topCurveLoop);
                    }
                    else if (boundingBoxXYZ.BoundingBoxIntersects(topCurveLoop))
                    {
                        inbvList.Add(topCurveLoop);
                    }
                }
            }
            IList<ModelInstance> openings = new List<ModelInstance>();
            foreach (var opening in inbvList)
            {
                // The ModelId comes from the outline's Guid, and the name comes from
                // GetIOutLineType for this component type; the outline itself becomes the
                // instance's OutLine.
                ModelInstance mInstance = new ModelInstance
                {
                    ModelId = opening.GetGuid().ToString(),
                    Name =
                        ModelInstanceUtils.Instance.GetIOutLineType(ctype, opening),
                    OutLine = opening
                };
                openings.Add(mInstance);
            }
            return openings;
        }
    }
}
