/*
 * Creates three decorative columns from floor outlines the user picks, set against a selected
 * planar face. ExecuteInternal wraps the whole run in one transaction group, lets the user choose
 * a decoration type when more than one exists, and hands that type to
 * CreateNewComponentOrModification. That method reads the selection and face in one transaction
 * and takes three floor picks. It derives their underlying layers in a second transaction. If
 * exactly three layers result and the user takes the dialog's command link, a third transaction
 * saves and builds the columns.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using BriraLin.RAC.Common;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Geometry.Core;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuangShiCreators.Views;
using BriraLin.RvtWrapper.Core.DB;
using View = Autodesk.Revit.DB.View;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.Decorations
{
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public partial class ZhuangShiCreationByZhu : BaseCommand
    {
        /// <summary>
        /// Set at the start of ExecuteInternal. CreateNewComponentOrModification reads the
        /// selection, picks and level through it, so it must run only after that assignment.
        /// </summary>
        private UIApplication BriraLinUIApp;
        private ZhuangShiCreationView _creationView;
        /// <summary>
        /// Filled once when the command object is constructed; its count decides whether the type
        /// dialog is shown.
        /// </summary>
        readonly IList<ComponentType> _allValidComponentTypes = TypeService.GetAnComponentTypes(ModelComponentType.ZhuangShi);

        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            BriraLinUIApp = commandData.Application;
            TryReloadProject();
            // Every transaction committed further down belongs to this group, and Assimilate
            // merges them into one undo entry. On the cancel path the started group is disposed
            // without being assimilated, which rolls it back.
            using (TransactionGroup transGroup = new TransactionGroup(commandData.Application.ActiveUIDocument.Document, "创造装饰块"))
            {
                transGroup.Start();
                // With two or more types the user chooses; otherwise the single entry is taken
                // directly.
                if (_allValidComponentTypes.Count > 1)
                {
                    _creationView = new ZhuangShiCreationView(_allValidComponentTypes);
                    _creationView.ShowDialog();
                    if (_creationView.ButtonLogic == GlobalConstants.Cancle)
                    {
                        return Result.Cancelled;
                    }
                    else
                    {
                        // The combo box index is used directly as the list index, so the dialog
                        // must list the types in the same order as _allValidComponentTypes.
                        ComponentType outputType = _allValidComponentTypes[_creationView.ComboBoxType.SelectedIndex];
                        CreateNewComponentOrModification(outputType);

                    }
                }
                else
                {
                    // Count - 1 is index 0 when the list holds one type; an empty list gives index
                    // -1.
                    ComponentType outputType = _allValidComponentTypes[(_allValidComponentTypes.Count - 1)];
                    CreateNewComponentOrModification(outputType);
                }
                transGroup.Assimilate();
            }
            return Result.Succeeded;
        }
        private void CreateNewComponentOrModification(ComponentType type)
        {
            SetFace  localFace = null;
            ModelInstance zhuInstance = null;
            // First transaction: resolves the selected parent element to its model instance and
            // wraps the picked face as a SetFace. Both are used after it commits.
            using (var tran = new Transaction(RevitApplication.ActiveDoc, "RvtTaskCommandSchedule"))
            {
                tran.Start();
                //選擇牆面外表面绘制柱子，需要获取被选中的墙面以及获取选中的墙面的外表面
                var parentInstance = BriraLinUIApp.GetSelectorInstance();
                zhuInstance = InstanceService.GetInstance(parentInstance.InstanceId);
                Face selectedFace = InstanceService.GetSelectedFace(BriraLinUIApp);
                localFace = SetFace.GetSetFaceByFace(selectedFace, null);
                tran.Commit();
            }
            
            // Only planar faces go on; for any other face the method ends without picking or
            // creating anything.
            if (localFace.IsPlanar)
            {
                var planarFace = localFace.GetFace()as PlanarFace;
                // The face normal orients both the edge set and the floor set built from the
                // picked outlines.
                var normal = planarFace.FaceNormal;
                var localArray = localFace.GetEdges();
                var pickFilter = new SelectByClassAndCategory(typeof(Floor));
                Reference reftopFace = null;
                Reference reftopFace2 = null;
                Reference end=null;
                // The filter restricts all three picks to Floor elements. If any pick throws,
                // including when the user cancels, the method returns and no column is created.
                try
                {
                    reftopFace = BriraLinUIApp.ActiveUIDocument.Selection.PickObject(ObjectType.Element, pickFilter, "请选取一个多段线。");
                    reftopFace2 = BriraLinUIApp.ActiveUIDocument.Selection.PickObject(ObjectType.Element, pickFilter, "请选取一个多段线。");
                    end = BriraLinUIApp.ActiveUIDocument.Selection.PickObject(ObjectType.Element, pickFilter, "请选取一个多段线。");
                }
                catch
                {
                    return;
                }
                var elem = NewCommon.SearchComponentOrZhuOrShouOrKuangOrZhuangShi(reftopFace.ElementId);
                var elem2 = NewCommon.SearchComponentOrZhuOrShouOrKuangOrZhuangShi(reftopFace2.ElementId);
                var elemEnd = NewCommon.SearchComponentOrZhuOrShouOrKuangOrZhuangShi(end.ElementId);
                var UndersetLayer = new List<Layer>();
                Level level;
                // Second transaction: each picked element must be a Floor so its sketch profile
                // can be read. The three profiles become a set of edges and then a floor, whose
                // underlying layers drive the columns.
                using (var tran = new Transaction(RevitApplication.ActiveDoc, "RvtTaskCommandSchedule"))
                {
                    tran.Start();
                    var floor = elem as Floor;
                    var floor2 = elem2 as Floor;
                    var endFloor = elemEnd as Floor;
                    var sketch = floor.GetSketch();
                    var sketch2 = floor2.GetSketch();
                    var sketchEnd = endFloor.GetSketch();
                    var curveLoop = sketch.Profile;
                    var curveLoop2 = sketch2.Profile;
                    var endCurveLoop = sketchEnd.Profile;
                    var set = new HashSet<Profile>();
                    set.Add(new Profile(curveLoop));
                    set.Add(new Profile(curveLoop2));
                    set.Add(new Profile(endCurveLoop));
                    var set1 = SetEdge.Acquire(set, normal);
                    var LocalinFloor = SetFloor.Acquire(set1, normal);
                    UndersetLayer = LocalinFloor.UnderlyLayer;
                    // The level is read here and later passed to every SeatValue constraint.
                    level = BriraLinUIApp.GetLevel();
                    tran.Commit();
                }
                   
                    
                // Any layer count other than three ends the command with nothing created.
                if (UndersetLayer.Count == 3)
                {
                    // Each column takes its outline from one layer's planar face, flattened from
                    // transformed curve loops into curve arrays.
                    var zhu = new ZhuShiInstance(type, zhuInstance, UndersetLayer[0].GetPlanarFace().GetTransformedCurveLoops().FlattenToCurveArrays());
                    var zhu2 = new ZhuShiInstance(type, zhuInstance, UndersetLayer[1].GetPlanarFace().GetTransformedCurveLoops().FlattenToCurveArrays());
                    var zhu3 = new ZhuShiInstance(type, zhuInstance, UndersetLayer[2].GetPlanarFace().GetTransformedCurveLoops().FlattenToCurveArrays());
                    // Constraints pair the layers in reverse order: zhu (layer 0 outline) is
                    // seated on layer 2, zhu2 on layer 1, and zhu3 (layer 2 outline) on layer 0.
                    zhu.ConstrainRelation = new SeatValue(localArray, level) { Layers = { UndersetLayer[2] } };
                    zhu2.ConstrainRelation = new SeatValue(localArray, level) { Layers = { UndersetLayer[1] } };
                    zhu3.ConstrainRelation = new SeatValue(localArray, level) { Layers = { UndersetLayer[0] } };
                    TaskDialog dialog = new TaskDialog("选择一个模式");
                    dialog.MainInstruction = "请选择以下两种模式中的一种。";
                    dialog.CommonButtons = TaskDialogCommonButtons.Ok | TaskDialogCommonButtons.Cancel;
                    dialog.AddCommandLink(TaskDialogCommandLinkId.CommandLink1, "座面之间绘制装饰柱，多个装饰柱连在一起。");
                    // The dialog offers one command link. OK, Cancel or closing the dialog falls
                    // through the switch, and nothing is saved.
                    int dialogResult = (int)dialog.Show();
                    switch (dialogResult)
                    {
                        case (int)TaskDialogResult.CommandLink1:
                            using (var tran = new Transaction(RevitApplication.ActiveDoc, "RvtTaskCommandSchedule"))
                            {
                                // Third transaction: wear-layer thickness is zeroed before saving,
                                // and each saved instance gets its own timber-column creator, so
                                // all three columns commit or roll back together.
                                tran.Start();
                                zhu.SetValidWearLayerThickness(0, 0);
                                zhu2.SetValidWearLayerThickness(0, 0);
                                zhu3.SetValidWearLayerThickness(0, 0);                          
                                var instance = InstanceService.SaveComponentInstance(zhu);
                                var instance2 = InstanceService.SaveComponentInstance(zhu2);
                                var instance3 = InstanceService.SaveComponentInstance(zhu3);
                                var creator = CreatorFactory.CreateDefaultCreatorOfTimberColumn(RevitApplication.ActiveDoc,instance);
                                creator.Create();
                            
                                var creator2 = CreatorFactory.CreateDefaultCreatorOfTimberColumn(RevitApplication.ActiveDoc,instance2);
                                creator2.Create();
                            
                                var creator3 = CreatorFactory.CreateDefaultCreatorOfTimberColumn(RevitApplication.ActiveDoc,instance3);
                                creator3.Create();
                                tran.Commit();
                            }
                            
                            break;
                    }

                }

            }
        }

        /// <summary>
        /// Pairs a model instance with a list of curves.
        /// </summary>
        public class ZhuEdges
        {
            public ModelInstance ZhuInstance { get; set; }
            public IList<ICurve> Curves { get; set; }
        }
    }
}
