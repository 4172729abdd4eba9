/*
 * Deletes wall decoration instances on the chosen storeys that do not match the selected layer
 * style, then places decoration family instances along every boundary curve of each chosen storey,
 * then runs two optional property calculators. The instance fields (view model, document, storey
 * boundaries, plan views, selected types) must be filled before CreateWaiQiangZhuangShi runs,
 * because it reads them without checks. Each selected layer becomes a WaiQiangBoundary. For each
 * of its segments the method finds the bottom and top levels, derives a height per curve, matches
 * selected decoration types against that height, and stacks the matching types' instances by their
 * material quantities. All transactions run inside one transaction group, which is assimilated on
 * success and rolled back if any exception reaches the outer catch.
 */
using BriraLin.RAC.Core.Constants;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Property;
using BriraLin.RAC.Core.DataEntity.ProjectDataEntity;
using BriraLin.RAC.Core.StructProfession.ComponentCategories;
using BriraLin.RAC.Core.StructSystem;
using BriraLin.RAC.UserInterfaces.IntegratedControlService;
using BriraLin.RAC.UserInterfaces.IntegratedControlService.Modules.Modeling;
using BriraLin.RAC.UserInterfaces.IntegratedControlService.Modules.Modeling.Models;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.CreateZhuangShiByLayers.ViewModels;
using BriraLin.RvtWrapper.Core.DB;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using BriraLin.RvtWrapper;
using Microsoft.Practices.Prism.Regions;
using Omu.ValueInjecter;
using System;
using System.Collections.Generic;
using System.Windows;
using TransactionStatus = Autodesk.Revit.DB.TransactionStatus;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.Decorations
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public partial class WaiQiangZhuangShiCreationCommand : BaseCommand
    {
        /// <summary>
        /// Supplies the component tree, the chosen layer name and the selected layers. It is read
        /// by the delete predicate, by ConstructWaiQiangBoundary and by the profession update at
        /// the start of creation.
        /// </summary>
        private CreateZhuangShiByLayersViewModel _viewModel = null;
        /// <summary>
        /// The document that the transaction group, every transaction and every element lookup in
        /// this class run against.
        /// </summary>
        private Document _cachedDocument;
        /// <summary>
        /// One entry per selected storey, in the shape ConstructWaiQiangBoundary builds. Its Layer
        /// values also choose which storeys the delete pass looks at.
        /// </summary>
        private IList<WaiQiangBoundary> _waiQiangBoundaries;
        private bool _isModeReference;
        /// <summary>
        /// Plan views that are searched by storey friendly id to find a storey's generating level.
        /// </summary>
        private IEnumerable<ViewPlan> _views;
        /// <summary>
        /// Selected component types. Only the ZhuangShiType entries are used, and they keep their
        /// selection order, which decides how types are paired and stacked.
        /// </summary>
        private IList<object> _selectedComponentTypes;

        /// <summary>
        /// Passes the command data straight to ShowAndCreate and returns its result unchanged.
        /// </summary>
        protected override Result ExecuteInternal(ExternalCommandData eData, ref string msg, ElementSet excutedElements)
        {
            return ShowAndCreate(eData);
        }

        /// <summary>
        /// Work runs in a fixed order: delete mismatched instances, create decorations per storey
        /// and segment, commit, run the face-intersection and ceiling-height calculators, then
        /// assimilate the group. reportProgressAction is called once per segment with both counts
        /// at zero. An exception after the create transaction starts shows its message and rolls
        /// back the whole group, including the committed delete.
        /// </summary>
        public void CreateWaiQiangZhuangShi(Action<int, int, string> reportProgressAction)
        {
            // Refreshes the project data entity for the tree's profession type before any document
            // change.
            PropertyService.UpdataProjectDataEntity(_viewModel.Tree.ProfessionType);
            var topoSurfaces = new TopographySurface[0];


            // The group holds the delete, create and calculator transactions. A rollback therefore
            // undoes all of them together, and Assimilate merges them into a single undo entry.
            var transactionGroup = new TransactionGroup(_cachedDocument, "创建内墙装饰");
            transactionGroup.Start();

            //删除图例样式不匹配的构件实例
            var transactionDelete = new Transaction(_cachedDocument, "删除图例样式不匹配的构件实例");
            // The delete transaction is committed before creation starts, so creation works on a
            // document that no longer holds the mismatched instances.
            transactionDelete.Start();
            // The predicate returns true for elements to delete. An element is kept only when it
            // is a valid instance whose symbol is in the tree and whose family's facade-type
            // parameter equals the chosen layer name. Every other element, invalid or type
            // elements included, returns true. Only the pieces on the storeys being decorated are
            // offered to it.
            ElementUtil.DeleteMeetRequirementElement(_cachedDocument, _waiQiangBoundaries.Select(w => w.Layer), sw =>
            {
                // Invalid objects and type elements fall through to the final return and are
                // deleted.
                if (sw.IsValidObject == true && sw.IsTypeElement == false)
                {
                    // Matches the element's symbol by UniqueId against every type in the tree. If
                    // no type matches, the element is deleted.
                    var typeSymbol = _viewModel.Tree.AllComponentTypes.OfType<DBComponentSymbol>().FirstOrDefault(ss => ss.UniqueId.Equals(sw.ComponentSymbolUniqueId));
                    if (typeSymbol != null)
                    {
                        var td = _cachedDocument.GetElement(sw.ElementId) as FamilyInstance;
                        if (td != null)
                        {
                            // This is a hard cast: a symbol whose binder is not a
                            // NoteTypeDynamicBinder throws InvalidCastException here.
                            var nt = (NoteTypeDynamicBinder) typeSymbol.DynamicBinder;

                            // string.Equals is an ordinal, case-sensitive comparison, so the
                            // family's facade-type value must match the layer name exactly for the
                            // instance to be kept.
                            if (td.Symbol.Family != null &&
                                (ElementUtil.GetParameterValue<string>(td.Symbol.Family, nt.ParameterBindings.TemplateFacadeType).Equals(_viewModel.LayerName) ==
                                 true))
                                return false;
                        }
                    }
                }
                return true;
            }, focusMessageBoxAction: () =>
            {
                // This callback is handed to DeleteMeetRequirementElement. Whenever it is invoked,
                // the whole group is rolled back, not just the delete transaction.
                transactionGroup.RollBack();
            });
            transactionDelete.Commit();
            var transactionCreate = new Transaction(_cachedDocument, "创建内墙装饰");
            // If the create transaction does not start, nothing is created and only the message
            // below is shown.
            if (transactionCreate.Start() == TransactionStatus.Started)
                try
                {
                    // Outer loop over storeys, inner loop over each storey's segments. For
                    // segments built by WaiQiangBoundary, every segment holds exactly one curve.
                    foreach (var waiQiangBoundary in _waiQiangBoundaries)
                    {
                        foreach (var segement in waiQiangBoundary.BoundarySegments)
                        {
                            var layer = waiQiangBoundary.Layer;
                            // The message names the storey by friendly id and layer name. Both
                            // progress counts are always zero.
                            reportProgressAction(0, 0, "正在创建" + layer.AdditionalData.FriendlyId + ":" + layer.Name + "上的装饰");

                            //清除标注

                            using (var ssTransaction = new SubTransaction(_cachedDocument))
                            {
                                // The area annotations are cleared in a subtransaction of the
                                // create transaction. The pass repeats for every segment of the
                                // storey, so after the first segment it usually finds nothing left
                                // to delete.
                                if (ssTransaction.Start() == TransactionStatus.Started)
                                {
                                    // Selects family instances whose name equals that exact
                                    // string, across the whole document.
                                    foreach (var annoFam in ElementUtil.GetFamilyInstance(_cachedDocument, s => s.Name.Equals("A_内装区域标注")))
                                    {
                                        var roomId = ElementUtil.GetParameterValue<string>(annoFam, ParameterKeyStringConstants.RoomId);
                                        // This is a substring test, so an annotation is deleted
                                        // whenever its room id contains the friendly id anywhere.
                                        // For example, an id of "1" also matches a room id
                                        // containing "12".
                                        if (roomId.Contains(waiQiangBoundary.Layer.AdditionalData.FriendlyId))
                                        {
                                            ElementUtil.Delete(_cachedDocument, annoFam);
                                        }
                                    }
                                    ssTransaction.Commit();
                                }
                            }

                            // The bottom level is the generating level of the first plan view
                            // whose level name contains the friendly id. If no view matches,
                            // FirstOrDefault is null, the .GenLevel access throws, and the outer
                            // catch rolls back the group.
                            ElementId bottomLeveId = _views.OfType<ViewPlan>().FirstOrDefault(vp =>
                            {
                                return vp.GenLevel.Name.Contains(waiQiangBoundary.Layer.AdditionalData.FriendlyId) == true;
                            }).GenLevel.Id;
                            // The top level is the level with the lowest elevation strictly above
                            // the bottom. For levels at 0, 3000 and 6000 with bottom 0, the loop
                            // picks 3000. If the bottom level is the highest one, topLeveId stays
                            // null.
                            ElementId topLeveId = null;

                            foreach (var level in new FilteredElementCollector(_cachedDocument).OfClass(typeof(Level)).OfType<Level>())
                            {
                                // Both sides are in the document's internal length units:
                                // ProjectElevation directly, and the Elevation parameter through
                                // AsDouble. A level at the same elevation as the bottom is not
                                // taken as the top.
                                if (level.ProjectElevation > _cachedDocument.GetElement(bottomLeveId).GetParameters(ParameterKeyStringConstants.Elevation).FirstOrDefault().AsDouble())
                                {
                                    if (topLeveId != null)
                                    {
                                        // Replaces the current candidate only with a strictly
                                        // lower level, so among levels at the same elevation the
                                        // first one collected stays.
                                        if (level.ProjectElevation < _cachedDocument.GetElement(topLeveId).GetParameters(ParameterKeyStringConstants.Elevation).FirstOrDefault().AsDouble())
                                        {
                                            topLeveId = level.Id;
                                        }
                                    }
                                    else
                                    {
                                        topLeveId = level.Id;
                                    }
                                }
                            }

                            //立面
                            var boundaryParameterToDouble = new Dictionary<ElementId, double>();
                            // Reference elevation of each curve (the top level's, or the bottom
                            // level's when there is no top level) divided by 1000. New boundary
                            // infos are measured from it.
                            var boundaryParameterToElevation = new Dictionary<ElementId, double>();

                            foreach (var curve in segement.Value)
                            {
                                // hostTopHeight stays 0 whenever a top level exists, so the height
                                // comes only from level elevations. With no top level, topElevation
                                // equals bottomElevation and the height comes only from hostTopHeight.
                                double topElevation, hostTopHeight = 0;
                                if (topLeveId != null)
                                {
                                    topElevation = Convert.ToDouble(_cachedDocument.GetElement(topLeveId).GetParameters("立面").FirstOrDefault().AsValueString());
                                }
                                else
                                {
                                    // This uses the first non-zero value among the top-constraint
                                    // and "顶部结合高度" parameters of the curve's host element, in
                                    // metres (the host answers feet). If both are zero or absent,
                                    // FirstOrDefault is null and AsDouble throws.
                                    hostTopHeight = _cachedDocument.GetElement(curve.GetNativeElementId()).GetParameters(ParameterKeyStringConstants.TopConstraintHeight).Concat(_cachedDocument.GetElement(curve.GetNativeElementId()).
                                                                                 GetParameters("顶部结合高度")).FirstOrDefault(s => s.AsDouble() != 0).AsDouble() * 0.3048;
                                    topElevation = Convert.ToDouble(_cachedDocument.GetElement(bottomLeveId).GetParameters("立面").FirstOrDefault().AsValueString());
                                }
                                // The bottom elevation is read the same way as the top, so both
                                // share the same display units before the difference is taken.
                                double bottomElevation = Convert.ToDouble(_cachedDocument.GetElement(bottomLeveId).GetParameters("立面").FirstOrDefault().AsValueString());
                                // Height per curve is (top - bottom) / 1000 + b, the elevations read
                                // as the levels show them (mm). For example, a top of "3000" and a
                                // bottom of "0" give 3.0. Add throws if two curves in one segment
                                // share a native element id.
                                boundaryParameterToDouble.Add(curve.GetNativeElementId(), (topElevation - bottomElevation) / 1000 + hostTopHeight);
                                // Stores the top elevation, which in the no-top-level case is the
                                // bottom level's elevation.
                                boundaryParameterToElevation.Add(curve.GetNativeElementId(), topElevation / 1000);
                            }

                            //分段
                            var dS = segement.Value.Distinct(new BoundaryWithNull());
                            // Maps each curve's native element id to the position of the first
                            // distinct curve equal to it. For curves A, B, A2, where A2 equals A,
                            // the values are 0, 1, 0. Add throws if two curves share a native
                            // element id.
                            var boundaryParameterToValue = new Dictionary<ElementId, int>();
                            foreach (var curve in segement.Value)
                            {
                                int i = 0;
                                foreach (var item in dS)
                                {
                                    if (item.BoundaryEqual(curve))
                                    {
                                        boundaryParameterToValue.Add(curve.GetNativeElementId(), i);
                                        break;
                                    }
                                    else
                                    {
                                        i++;
                                    }
                                }
                            }

                            // A segment counts as closed only when it has two or more curves.
                            // One-curve segments from WaiQiangBoundary therefore always take the
                            // stacking branch below.
                            bool isClosed = segement.Value.Count > 1;
                            // Types keep their selection order. Pairing and the stacking order
                            // both depend on it.
                            var zhuangShiTypes = _selectedComponentTypes.OfType<ZhuangShiType>().ToArray();
                            // Each distinct curve is matched and decorated separately. isFind
                            // records whether any type matched that curve.
                            foreach (var curve in dS)
                            {
                                bool isFind = false;
                                if (isClosed)
                                {
                                    // Pairs each type with the next one, wrapping the last back to
                                    // the first. For types T0, T1, T2 the pairs are (T0,T1),
                                    // (T1,T2), (T2,T0).
                                    for (int i = 0; i < zhuangShiTypes.OfType<ZhuangShiType>().Count(); i++)
                                    {
                                        var zhuangShiTypeA = zhuangShiTypes.OfType<ZhuangShiType>().ElementAt(i);
                                        var zhuangShiTypeB = zhuangShiTypes.OfType<ZhuangShiType>().ElementAt(i == zhuangShiTypes.OfType<ZhuangShiType>().Count() - 1 ? 0 : i + 1);

                                        // Pairs where either type lacks a
                                        // ZhuangShiTypeDynamicBinder are skipped without creating
                                        // anything.
                                        if (zhuangShiTypeA.DynamicBinder is ZhuangShiTypeDynamicBinder && zhuangShiTypeB.DynamicBinder is ZhuangShiTypeDynamicBinder)
                                        {
                                            var zsA = (ZhuangShiTypeDynamicBinder) zhuangShiTypeA.DynamicBinder;
                                            var zsB = (ZhuangShiTypeDynamicBinder) zhuangShiTypeB.DynamicBinder;

                                            // A pair needs a side quantity on A and a top quantity
                                            // on B. Otherwise it is skipped.
                                            if (zsA.WallSideMaterialQuantity.HasValue == true && zsB.WallTopMaterialQuantity.HasValue == true)
                                            {
                                                double qA = Convert.ToDouble(zsA.WallSideMaterialQuantity.Value.RealValue) / 1000,
                                                    qB = Convert.ToDouble(zsB.WallTopMaterialQuantity.Value.RealValue) / 1000;
                                                // The two quantities divided by 1000 must sum to the
                                                // curve height, equal within floating-point error;
                                                // for example, 1200 and 1800 give 3.0 against a
                                                // height of 3.0.
                                                if (Math.Abs(qA + qB - boundaryParameterToDouble[curve.GetNativeElementId()]) < 1e-6)
                                                {
                                                    DecorationInstance currentInstance = null;
                                                    var curveArray1 = new CurveArray();
                                                    // Both instances of a pair are placed on one
                                                    // straight line between the curve's two end points,
                                                    // so a curved boundary is placed as its chord.
                                                    curveArray1.Append(Line.CreateBound(ConvertUtil.ToXYZ(curve.GetEndPoint(0)), ConvertUtil.ToXYZ(curve.GetEndPoint(1))));
                                                    #region Create_Instance
                                                    // Places A and then B on the same line. When A's
                                                    // name contains "1", the loop breaks after A, so B
                                                    // is not placed.
                                                    foreach (var zt in new[] {zhuangShiTypeA, zhuangShiTypeB})
                                                    {
                                                        // Creates the named component record for the type's
                                                        // model define. The family instance is generated
                                                        // separately just below.
                                                        var componentInstance = NamedUtil.CreateDefaultName(ProfessionType.Intelligent_WallDecoration, zt.DynamicModelDefine);
                                                        // The generation option carries the line, the
                                                        // document and the command-owned transaction, so
                                                        // generation happens inside the open create
                                                        // transaction.
                                                        var familyInstance = zt.SystemClassification.ToGenerationOption(new GenerationOption
                                                        {
                                                            CurveArray = curveArray1,
                                                            RegenerationOption = GenerationOption.HostAndRelative,
                                                            Transaction = GenerationOption.ByCommand,
                                                            Document = _cachedDocument,
                                                        });
                                                        componentInstance.SetExtensionGeneratedDatas(new List<IExtensionData> {new VariableData(BaseConstants.UNDEFINED)});
                                                        // Links the component record to the generated family
                                                        // instance, in the view that is active when the
                                                        // command runs.
                                                        var cc = new ElementReferenceData(_cachedDocument.ActiveView, familyInstance);
                                                        componentInstance.SetExtensionGeneratedDatas(new List<IExtensionData> {cc});
                                                        currentInstance = componentInstance;
                                                        if (zhuangShiTypeA.Name.Contains("1"))
                                                            break;
                                                        else
                                                        {
                                                            // The instance is repositioned only when one of A's
                                                            // line-drawn categories matches its orientation.
                                                            // Otherwise it stays where it was generated.
                                                            var ccx = new InternalFacile_Examine(_cachedDocument, familyInstance as FamilyInstance);
                                                            if (zhuangShiTypeA.WallDecorationSetting.ComponentCategories.OfType<InternalFacile_LineDrawn>().FirstOrDefault(d => ccx.AssertOrientation(d.Orientation)) != null)
                                                            {

                                                                var dd = currentInstance.DynamicModelDefine;
                                                                // The boundary elevation is measured from the
                                                                // reference elevation of the segment's first curve,
                                                                // raised by A's side quantity times UNUSED_SCALE.
                                                                var boundaryInfo = new BoundaryInfo(familyInstance, -1, boundaryParameterToElevation[segement.Value[0].GetNativeElementId()] + qA * BaseConstants.UNUSED_SCALE);
                                                                var ss = dd.SetWallLocationPointInfo(curveArray1, boundaryInfo, currentInstance);
                                                                currentInstance.SetExtensionGeneratedDatas(new List<IExtensionData> {new BoundaryInfoData(boundaryInfo)});

                                                                // A zero Key from SetWallLocationPointInfo moves the
                                                                // instance down by a fixed 2.4. Any other result
                                                                // moves it down by the returned Value.
                                                                if (ss.Key == 0.0)
                                                                {
                                                                    ElementUtil.MoveElement(_cachedDocument, familyInstance.Id, new BriraLin.RAC.Core.StructSystem.XYZ(0, 0, -2.4));
                                                                }
                                                                else
                                                                {
                                                                    ElementUtil.MoveElement(_cachedDocument, familyInstance.Id, new BriraLin.RAC.Core.StructSystem.XYZ(0, 0, -ss.Value));
                                                                }
                                                            }
                                                        }
                                                    }
                                                    #endregion Create_Instance
                                                    // For a type A whose name contains "3" or "4", the
                                                    // placed instances get no annotations and the curve
                                                    // is not marked as found. The loop goes on to the
                                                    // next pair.
                                                    if (zhuangShiTypeA.Name.Contains("3") || zhuangShiTypeA.Name.Contains("4"))
                                                    {
                                                        continue;
                                                    }
                                                    isFind = true;
                                                    // Two mark records are created, and both point at
                                                    // the last instance created in the pair loop. They
                                                    // carry A's name as mark 1 and B's name as mark 2.
                                                    var ann1 = NamedUtil.CreateDefaultName(ProfessionType.Intelligent_WallDecoration, ModelClassificationUtil.CreateModelDefine(ModelCategory_Impl.CalligraphyMark));
                                                    var ann2 = NamedUtil.CreateDefaultName(ProfessionType.Intelligent_WallDecoration, ModelClassificationUtil.CreateModelDefine(ModelCategory_Impl.CalligraphyMark));
                                                    ann1.GetExtensionGeneratedDatas().Add(new CalligraphyMarkData(currentInstance, zhuangShiTypeA.Name, 1));
                                                    ann2.GetExtensionGeneratedDatas().Add(new CalligraphyMarkData(currentInstance, zhuangShiTypeB.Name, 2));
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // These locals are reset for each curve. sumChangeThick is the
                                    // running thickness of the stacked layers. b1 and b4 keep the
                                    // first reference boundary used for a next type named with "1"
                                    // or "4", so later matches on this curve reuse it.
                                    double sumChangeThick = 0;
                                    BoundaryInfo b1 = null, b4 = null;
                                    // Every type whose side quantity matches the curve height
                                    // triggers its own stack, and sumChangeThick keeps growing
                                    // across those stacks on the same curve.
                                    for (int i = 0; i < zhuangShiTypes.OfType<ZhuangShiType>().Count(); ++i)
                                    {
                                        var zhuangShiType = zhuangShiTypes.OfType<ZhuangShiType>().ElementAt(i);
                                        if (zhuangShiType.DynamicBinder is ZhuangShiTypeDynamicBinder)
                                        {
                                            var zhuangShiTypeDynamicBinder = (ZhuangShiTypeDynamicBinder) zhuangShiType.DynamicBinder;

                                            BoundaryInfo b3 = null;
                                            if (zhuangShiTypeDynamicBinder.WallSideMaterialQuantity.HasValue == true)
                                            {
                                                // The side quantity is scaled by UNUSED_SCALE and
                                                // compared with the curve height, equal within
                                                // floating-point error.
                                                if (Math.Abs(Convert.ToDouble(zhuangShiTypeDynamicBinder.WallSideMaterialQuantity.Value.RealValue) * BaseConstants.UNUSED_SCALE - boundaryParameterToDouble[curve.GetNativeElementId()]) < 1e-6)
                                                {
                                                    isFind = true;
                                                    // Builds the stack from all types except the matched
                                                    // one and the last one. D is the type after the
                                                    // matched one, wrapping around. For T0..T3 matching
                                                    // T1, C is {T0, T2} and D is T2. For T0..T3 matching
                                                    // T3, C is {T0, T1, T2} and D is T0.
                                                    var zhuangShiTypeC = new List<ZhuangShiType>(zhuangShiTypes);
                                                    var zhuangShiTypeD = zhuangShiTypes.OfType<ZhuangShiType>().ElementAt(i == zhuangShiTypes.OfType<ZhuangShiType>().Count() - 1 ? 0 : i + 1);
                                                    zhuangShiTypeC.Remove(zhuangShiType);
                                                    var zhuangShiTypeE = zhuangShiTypes.OfType<ZhuangShiType>().ElementAt(zhuangShiTypes.OfType<ZhuangShiType>().Count() - 1);
                                                    zhuangShiTypeC.Remove(zhuangShiTypeE);

                                                    var curveArray1 = new CurveArray();
                                                    // Every instance in this stack, and the D instance,
                                                    // is placed on the same straight line between the
                                                    // curve's end points.
                                                    curveArray1.Append(Line.CreateBound(ConvertUtil.ToXYZ(curve.GetEndPoint(0)), ConvertUtil.ToXYZ(curve.GetEndPoint(1))));
                                                    DecorationInstance componentInstance1 = null;
                                                    DecorationInstance currentInstance = null;
                                                    double number = 0;
                                                    #region Create_Instance
                                                    // Reverse does not change the list. Types are
                                                    // stacked from the end of C toward its start, each
                                                    // one starting at the thickness accumulated so far.
                                                    foreach (var cc2 in zhuangShiTypeC.OfType<ZhuangShiType>().Reverse())
                                                    {
                                                        var componentInstance = NamedUtil.CreateDefaultName(ProfessionType.Intelligent_WallDecoration, cc2.DynamicModelDefine);
                                                        var familyInstance = cc2.SystemClassification.ToGenerationOption(new GenerationOption
                                                        {
                                                            CurveArray = curveArray1,
                                                            RegenerationOption = GenerationOption.HostAndRelative,
                                                            Transaction = GenerationOption.ByCommand,
                                                            Document = _cachedDocument
                                                        });
                                                        // bY is the first line-drawn category matching the
                                                        // new instance's orientation. When it is null, the
                                                        // instance stays where it was generated and adds no
                                                        // thickness.
                                                        var bY = cc2.WallDecorationSetting.ComponentCategories.OfType<InternalFacile_LineDrawn>()
                                                            .FirstOrDefault(d => new InternalFacile_Examine(_cachedDocument, familyInstance as FamilyInstance).AssertOrientation(d.Orientation));
                                                        number = 0;
                                                        if (bY != null)
                                                        {

                                                            // A layer's thickness adds the side quantity when
                                                            // HaveMaterial is set, the top quantity when
                                                            // HaveSideMaterial is set, and the layer quantity
                                                            // when HaveLayer is set.
                                                            double changeThick = 0;
                                                            if (cc2.HaveMaterial == true)
                                                            {
                                                                changeThick = Convert.ToDouble(cc2.WallSideMaterialQuantity.Value.RealValue);
                                                            }
                                                            if (cc2.HaveSideMaterial == true)
                                                            {
                                                                changeThick += Convert.ToDouble(cc2.WallTopMaterialQuantity.Value.RealValue);
                                                            }
                                                            if (cc2.HaveLayer == true)
                                                            {
                                                                changeThick += Convert.ToDouble(cc2.WallLayerQuantity.Value.RealValue);
                                                            }

                                                            // The start offset is the thickness before this
                                                            // layer. For reversed C = [T2, T0] with thicknesses
                                                            // 20 and 30, T2 starts at 0 and T0 at 20, and the
                                                            // running sum ends at 50.
                                                            if (componentInstance1 == null)
                                                            {
                                                                number = sumChangeThick;
                                                                sumChangeThick += changeThick;
                                                            }
                                                            else
                                                            {
                                                                // Besides taking the running start offset, this
                                                                // branch writes it as the Offset of the previously
                                                                // placed record's boundary data.
                                                                number = sumChangeThick;
                                                                sumChangeThick += changeThick;
                                                                ((BoundaryInfo) componentInstance1.GetExtensionGeneratedDatas().FirstOrDefault(d => d.GetType().Equals(typeof(BoundaryInfoData)))).Offset = number;
                                                            }

                                                            // The layer's base elevation is the curve's
                                                            // reference elevation plus its start offset times
                                                            // UNUSED_SCALE.
                                                            var boundaryInfo = new BoundaryInfo(familyInstance, -1, boundaryParameterToElevation[curve.GetNativeElementId()] + number * BaseConstants.UNUSED_SCALE);
                                                            var kkk = componentInstance.DynamicModelDefine.SetWallLocationPointInfo(curveArray1, boundaryInfo, componentInstance);
                                                            componentInstance.SetExtensionGeneratedDatas(new List<IExtensionData> {new VariableData(BaseConstants.UNDEFINED), new BoundaryInfoData(boundaryInfo)});
                                                            var elementReferenceData = new ElementReferenceData(_cachedDocument.ActiveView, familyInstance);
                                                            componentInstance.SetExtensionGeneratedDatas(new List<IExtensionData> {elementReferenceData});
                                                            // Remembers this record so that the next placed
                                                            // layer can update its offset.
                                                            componentInstance1 = componentInstance;
                                                            // A zero Key gives a fixed drop of 2.4. Otherwise
                                                            // the instance drops by the returned Value and then
                                                            // rises by the type's side quantity divided by 1000.
                                                            if (kkk.Key == 0.0)
                                                            {
                                                                ElementUtil.MoveElement(_cachedDocument, familyInstance.Id, new BriraLin.RAC.Core.StructSystem.XYZ(0, 0, -2.4));
                                                            }
                                                            else
                                                            {
                                                                ElementUtil.MoveElement(_cachedDocument, familyInstance.Id, new BriraLin.RAC.Core.StructSystem.XYZ(0, 0, -kkk.Value));
                                                                ElementUtil.MoveElement(_cachedDocument, familyInstance.Id, new BriraLin.RAC.Core.StructSystem.XYZ(0, 0,
                                                                    Convert.ToDouble(cc2.WallSideMaterialQuantity.Value.RealValue) / 1000));
                                                            }
                                                        }
                                                    }

                                                    // Places the last type of C on top of the stack,
                                                    // starting at the running sum, and adds its side
                                                    // quantity to the sum.
                                                    try
                                                    {
                                                        // If C is empty (for example with two types, where
                                                        // both are removed), Last throws and the catch moves
                                                        // on to the next type. D is then not placed for this
                                                        // match.
                                                        var componentInstance = NamedUtil.CreateDefaultName(ProfessionType.Intelligent_WallDecoration, zhuangShiTypeC.Last().DynamicModelDefine);
                                                        var familyInstance = zhuangShiTypeC.Last().SystemClassification.ToGenerationOption(new GenerationOption
                                                        {
                                                            CurveArray = curveArray1,
                                                            RegenerationOption = GenerationOption.HostAndRelative,
                                                            Transaction = GenerationOption.ByCommand,
                                                            Document = _cachedDocument
                                                        });
                                                        // The previous record's offset and this layer's
                                                        // start are both set to the sum before its side
                                                        // quantity is added.
                                                        number = sumChangeThick;
                                                        sumChangeThick += Convert.ToDouble(zhuangShiTypeC.Last().WallSideMaterialQuantity.Value.RealValue);
                                                        ((BoundaryInfo) componentInstance1.GetExtensionGeneratedDatas().FirstOrDefault(d => d.GetType().Equals(typeof(BoundaryInfoData)))).Offset =
                                                            number;
                                                        var boundaryInfo = new BoundaryInfo(familyInstance, -1, boundaryParameterToElevation[curve.GetNativeElementId()] + number * BaseConstants.UNUSED_SCALE);
                                                        var kkk = componentInstance.DynamicModelDefine.SetWallLocationPointInfo(curveArray1, boundaryInfo, componentInstance);
                                                        componentInstance.SetExtensionGeneratedDatas(new List<IExtensionData> {new BoundaryInfoData(boundaryInfo)});
                                                        var elementReferenceData = new ElementReferenceData(_cachedDocument.ActiveView, familyInstance);
                                                        componentInstance.SetExtensionGeneratedDatas(new List<IExtensionData> {elementReferenceData});
                                                        if (kkk.Key == 0.0)
                                                        {
                                                            ElementUtil.MoveElement(_cachedDocument, familyInstance.Id, new BriraLin.RAC.Core.StructSystem.XYZ(
                                                                0, 0, -2.4));
                                                        }
                                                        else
                                                        {
                                                            ElementUtil.MoveElement(_cachedDocument, familyInstance.Id, new BriraLin.RAC.Core.StructSystem.XYZ(0, 0, -kkk.Value));
                                                            ElementUtil.MoveElement(_cachedDocument, familyInstance.Id, new BriraLin.RAC.Core.StructSystem.XYZ(0, 0, Convert.ToDouble(zhuangShiTypeC.Last().WallSideMaterialQuantity.Value.RealValue)
                                                                / 1000));
                                                            // currentInstance is set only in this branch. It is
                                                            // the record whose boundary data the reference
                                                            // choice below reads.
                                                            currentInstance = componentInstance;
                                                        }
                                                    }
                                                    catch (Exception)
                                                    {
                                                        // Any failure while placing the top layer abandons
                                                        // the rest of this match, including the D placement
                                                        // and reference choice, and continues with the next
                                                        // type index.
                                                        continue;
                                                    }
                                                    #endregion Create_Instance
                                                    BoundaryInfo referenceBoundaryInfo = null;
                                                    // The reference boundary for D depends on D's name,
                                                    // tested in this order: "2" or "a", then "1", then
                                                    // "4", then "3". A name containing none of these
                                                    // passes a null reference.
                                                    if (zhuangShiTypeD.Name.Contains("2") || zhuangShiTypeD.Name.Contains("a"))
                                                    {
                                                        referenceBoundaryInfo = ((BoundaryInfo) currentInstance.GetExtensionGeneratedDatas().FirstOrDefault(d => d.GetType().Equals(typeof(BoundaryInfoData))));
                                                    }
                                                    else if (zhuangShiTypeD.Name.Contains("1"))
                                                    {
                                                        // For "1" and "4", the first reference taken on this
                                                        // curve is cached and reused by later matches on the
                                                        // same curve.
                                                        if (b1 != null)
                                                        {
                                                            referenceBoundaryInfo = b1;
                                                        }
                                                        else
                                                        {
                                                            referenceBoundaryInfo = (BoundaryInfo) currentInstance.GetExtensionGeneratedDatas().FirstOrDefault(d => d.GetType().Equals(typeof(BoundaryInfoData)));
                                                            b1 = referenceBoundaryInfo;
                                                        }
                                                    }
                                                    else if (zhuangShiTypeD.Name.Contains("4"))
                                                    {
                                                        if (b4 != null)
                                                        {
                                                            referenceBoundaryInfo = b4;
                                                        }
                                                        else
                                                        {
                                                            referenceBoundaryInfo = (BoundaryInfo) currentInstance.GetExtensionGeneratedDatas().FirstOrDefault(d => d.GetType().Equals(typeof(BoundaryInfoData)));
                                                            b4 = referenceBoundaryInfo;
                                                        }
                                                    }
                                                    else if (zhuangShiTypeD.Name.Contains("3"))
                                                    {
                                                        referenceBoundaryInfo = (BoundaryInfo) currentInstance.GetExtensionGeneratedDatas().FirstOrDefault(d => d.GetType().Equals(typeof(BoundaryInfoData)));
                                                    }
                                                    var componentInstance2 = NamedUtil.CreateDefaultName(ProfessionType.Intelligent_WallDecoration, zhuangShiTypeD.DynamicModelDefine);
                                                    // D is generated on the same line as the stack,
                                                    // above all of its layers.
                                                    var familyInstance2 = zhuangShiTypeD.SystemClassification.ToGenerationOption(new GenerationOption
                                                    {
                                                        CurveArray = curveArray1,
                                                        RegenerationOption = GenerationOption.HostAndRelative,
                                                        Transaction = GenerationOption.ByCommand,
                                                        Document = _cachedDocument
                                                    });
                                                    // D starts at the full stack thickness. Unlike the
                                                    // layers, it is scaled by dividing by 1000 rather
                                                    // than by UNUSED_SCALE.
                                                    number = sumChangeThick;
                                                    // The chosen reference boundary is passed as an
                                                    // extra argument, so D's location is set relative to
                                                    // that boundary.
                                                    componentInstance2.DynamicModelDefine.SetWallLocationPointInfo(curveArray1, new BoundaryInfo(familyInstance2, -1,
                                                                boundaryParameterToElevation[curve.GetNativeElementId()] + number / 1000), componentInstance2, referenceBoundaryInfo);
                                                    var elementReferenceData1 = new ElementReferenceData(_cachedDocument.ActiveView, familyInstance2);
                                                    componentInstance2.SetExtensionGeneratedDatas(new List<IExtensionData> {new VariableData(BaseConstants.UNDEFINED), elementReferenceData1,});
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Checked after each storey. When set, the method returns at once, before
                        // the commit, the calculators and the group's assimilation.
                        if (QuitMethod == true)
                        {
                            return;
                        }
                    }
                    // Creation is committed before the calculators run, so they operate on the
                    // placed instances.
                    transactionCreate.Commit();
                    var propertyResultNwms = PropertyService.GetPropertyFromType(ProfessionType.Intelligent_WallDecoration);
                    // The face-intersection pass runs only when the wall-decoration property
                    // enables it, in its own transaction within the group.
                    if (propertyResultNwms.GetPropertyCalculatorType(ProfessionPropertyType.Precision_NeedCheckFaceIntersection) == true)
                    {
                        var transactionX = new Transaction(_cachedDocument, "Remove intersection.");
                        if (transactionX.Start() == TransactionStatus.Started)
                        {
                            PropertyService.ExecutePropertyCalculator(new AsyncObservableCollection<PropertyCalculatorInfo>
                            {
                                new PropertyCalculatorInfo
                                {
                                    Document = _cachedDocument,
                                    FacileProperty = propertyResultNwms,
                                    PropertyCalculatorType = ProfessionPropertyType.Precision_NeedCheckFaceIntersection
                                }
                            });
                            transactionX.Commit();
                        }
                    }
                    var propertyResultDwx = PropertyService.GetPropertyFromType(ProfessionType.Intelligent_Wall);
                    // The ceiling-height pass runs only when the wall property enables it. It
                    // first updates the wall descriptions, then runs the calculator with every
                    // plan view as additional data.
                    if (propertyResultDwx.GetPropertyCalculatorType(ProfessionPropertyType.Precision_H_CEILING_HEIGHT) == true)
                    {

                        var transactionY = new Transaction(_cachedDocument, "Modify H_CEILING_HEIGHT for walls.");
                        if (transactionY.Start() == TransactionStatus.Started)
                        {
                            ElementUtil.ModifyWallDesc(_cachedDocument);
                            PropertyService.ExecutePropertyCalculator(new AsyncObservableCollection<PropertyCalculatorInfo>
                            {
                                new PropertyCalculatorInfo
                                {
                                    Document = _cachedDocument,
                                    FacileProperty = propertyResultDwx,
                                    AdditionalData = ElementUtil.GetPlanViews(_cachedDocument).ToArray()
                                }
                            });
                            // The commit status is checked, but nothing different happens when it
                            // is not Committed.
                            if (transactionY.Commit() != TransactionStatus.Committed)
                            {

                            }
                        }
                    }
                    // Merges all committed transactions of the group into one undoable operation
                    // named by the group.
                    transactionGroup.Assimilate();
                }
                catch (Exception ex)
                {
                    // Any exception from creation or the calculators is shown to the user, and the
                    // whole group, including the earlier delete, is rolled back.
                    MessageBox.Show(ex.Message);
                    transactionGroup.RollBack();
                }
            else
            {
                // Shown when the create transaction cannot start. No decoration is created in that
                // case.
                MessageBox.Show("费费费费费费费费");
            }
        }

        public void Cancel()
        {

        }

        /// <summary>
        /// Builds one boundary per selected layer, in selection order. An empty selection gives an
        /// empty list.
        /// </summary>
        private IList<WaiQiangBoundary> ConstructWaiQiangBoundary()
        {
            var result = new List<WaiQiangBoundary>();
            foreach (var layer in _viewModel.SelectedLayers)
            {
                result.Add(new WaiQiangBoundary(layer));
            }
            return result;
        }

        /// <summary>
        /// The last plan view whose level name contains the friendly id decides the level. The
        /// method then returns the first plan view generated from that level.
        /// </summary>
        private View FindView(Layer layer)
        {
            ElementId level = null;
            foreach (var view in _views.OfType<ViewPlan>())
            {
                if (view.GenLevel.Name.Contains(layer.AdditionalData.FriendlyId) == true)
                {
                    level = view.GenLevel.Id;
                }
            }
            return _views.OfType<ViewPlan>().FirstOrDefault(v => v.GenLevel.Id.Equals(level));
        }

        /// <summary>
        /// Holds one storey and its boundary curves, grouped into segments keyed by boundary point
        /// and curve.
        /// </summary>
        public class WaiQiangBoundary
        {
            public Layer Layer { get; private set; }
            /// <summary>
            /// Each key is the boundary point's UniqueId, then "-&gt;", then the curve's UniqueId.
            /// Each value is a list holding that single curve.
            /// </summary>
            public IDictionary<string, IList<BriraLin.RvtWrapper.Core.DB.ICurve>> BoundarySegments { get; private set; }

            public WaiQiangBoundary(Layer layer)
            {
                Layer = layer;
                BoundarySegments = new Dictionary<string, IList<BriraLin.RvtWrapper.Core.DB.ICurve>>();
                // Walks every boundary point of the layer and every curve of each point, adding
                // one segment per point and curve pair.
                foreach (var bp in layer.GetComponentInstance_BoundaryPoints())
                {
                    foreach (var bc in bp.GetComponentInstance_BoundaryCurves())
                    {
                        // Dictionary.Add throws ArgumentException if the same point and curve pair
                        // is produced twice.
                        BoundarySegments.Add(bp.UniqueId.ToString() + "->" + bc.UniqueId().ToString(), new List<BriraLin.RvtWrapper.Core.DB.ICurve> { bc });
                    }
                }
            }
        }
    }
}
