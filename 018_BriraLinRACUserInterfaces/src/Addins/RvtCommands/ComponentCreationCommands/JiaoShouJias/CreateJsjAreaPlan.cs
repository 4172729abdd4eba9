/*
 * Three Revit commands for scaffolding work: an area-plan command, a pipe-creation command and an
 * area-boundary command. CreateJsjAreaPlan only supplies its scheme name and area scheme to the
 * inherited workflow. ManualCreateJiaoShouJia works in three steps. First the user picks curve
 * elements, and each is split into line segments. Next it looks up two pipe templates and the
 * cover and insulation material names. Then, in one transaction, it sets type ids and creates a
 * DirectPipe per segment, and saves the document afterwards. ModifyJsjBoundary is enabled only for
 * active AreaBoundary models, and its edit callback runs a boundary editor and retypes matching
 * elbow fittings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Windows.Controls;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.BaseCommands.AreaPlanCreationBaseCommands;
using BriraLin.RAC.UserInterfaces.Addins.RvtApp;
using BriraLin.RAC.UserInterfaces.Addins.AppUtils;
using BriraLin.RAC.Modeling.Core.Utils.LinqUtils;
using BriraLin.RAC.Modeling.Core.Manager.Role.Project;
using BriraLin.RAC.Modeling.Core.Manager.ComponentFactory;
using BriraLin.RAC.Modeling.Core.Manager.ComponentFactory.ComponentUpdating.GeometryUpdating.Area;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component.Properties;
using BriraLin.RAC.Core.DB.Component.Classifications;
using BriraLin.RAC.Modeling.Resources.Constructor;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.Base.Models;
using BriraLin.RAC.Geometry.Core.Utils.RevitApiUtils;
using BriraLin.RAC.Geometry.Core.Utils.TransactionUtils;
using BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.BaseCommands.AreaBoundaryBaseCommands;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.JiaoShouJias
{
    /// <summary>
    /// Area-plan command whose scheme name comes from the document and whose area scheme is the
    /// scaffolding scheme; the rest of the workflow is inherited.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public partial class CreateJsjAreaPlan : AreaPlanCreationBaseCommand
    {
        /// <summary>
        /// The scaffolding (脚手架) scheme.
        /// </summary>
        protected override ModelingUI.ComponentCreators.JianZhuMianjiCreators.ViewModels.UserDefinedAreaScheme AreaScheme { get { return ModelingUI.ComponentCreators.JianZhuMianjiCreators.ViewModels.UserDefinedAreaScheme.JiaoShouJia; } }

        /// <summary>
        /// Read from the document on every get, so it follows the current document rather than a
        /// cached value.
        /// </summary>
        protected override string SchemaName { get { return this.Document.HanaZhouMcBaoFenQu(); } }
    }
    [Transaction(TransactionMode.Manual)]
    public partial class ManualCreateJiaoShouJia : BaseCommand
    {
        /// <summary>
        /// Returns Cancelled when nothing is picked; otherwise all creation happens inside the
        /// single transaction below.
        /// </summary>
        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            var uiapp = commandData.Application;
            var selectedIds = this.ChooseElements(uiapp);
            if (selectedIds.Count <= 0) return Result.Cancelled;
            // Mapping by Id and then projecting selectedIds keeps the user's selection order.
            // ToDictionary throws if the same Id occurs twice in its input.
            var elementMap = Uidoc.Document.GetElements(selectedIds).ToDictionary(e => e.Id);
            var selectedElements = selectedIds.Select(e => elementMap[e]);

            // Elements that are not CurveElement become null and are dropped, as are curves that
            // are neither valid location lines nor detail curves.
            var line = selectedElements.Select(e => e as CurveElement).Where(e => e != null &&
                            (e.CanBeLocationLine() || e.CurveElementType == CurveElementType.DetailCurve));

            // Each curve is trimmed to its own end points and split, and every piece gets a key
            // "{Id}_{i}". For example, element 1234 split in two gives "1234_0" and "1234_1".
            var geometries = line.Select(e => new { Id = e.Id, Ele = e }).SelectMany(e =>
            {
                var curves = e.Ele.GeometryCurve.Trim(e.Ele.GeometryCurve.GetEndPoint(0),
                        e.Ele.GeometryCurve.GetEndPoint(1)).GetSplitCurves(e.Ele.GeometryCurve.GetEndPoint(0),
                        e.Ele.GeometryCurve.GetEndPoint(1));
                // The filter that follows keeps only bound Line pieces, so arcs and unbound pieces
                // yield no pipe. ToList fixes the set for the three List.ForEach passes inside the
                // transaction.
                return curves.Select((c, i) => new { index = string.Format("{0}_{1}", e.Id, i), curve = c }.MapTo());
            }).Where(e => e.geometry.IsBound && e.geometry is Line).ToList();

            // The two templates differ only in their last arguments, "Rectangular" against
            // "Center" with "95".
            var pipeTypeIns = new PipeDrawingDefautTypeInstance("OverheadPipe", "ContextFlow1", "Rectangular");
            var pipeTypeIns2 = new PipeDrawingDefautTypeInstance("OverheadPipe", "ContextFlow1", "Center", "95");
            var client = ProjectManager.GetProjectManager();
            var pipeTemplate = client.GetComponentTemplate(pipeTypeIns);
            var pipeTemplate2 = client.GetComponentTemplate(pipeTypeIns2);
            // PipingTypeId comes from the first template; InsulationTypeId and the creation type
            // both come from the second.
            var areaType = pipeTemplate.GetRevitLocationCurveType();
            // Both material names are resolved once, before the transaction, and reused for every
            // created pipe.
            var cover = ComponentService.LookupCoverMaterialName("硅酸铝纤维布", "30 mm", null);
            var insulation = ComponentService.LookupInsulationMaterialName("硅酸铝棉板", "50 mm", "");
            var pipeType2 = pipeTemplate2.GetRevitLocationCurveType();
            this.ExecuteTransaction(Document, () =>
            {
                geometries.ForEach(e => e.item.Model.Value.PipingTypeId = areaType.Id);
                geometries.ForEach(e => e.item.Model.Value.InsulationTypeId = pipeType2.Id);
                var cateId = (int)BuiltInCategory.OST_PipeCurves;
                var initializer = new LayoutingPointInitializer()
                {
                    GetLocationCurveCategoryId = () => cateId,
                    CompleteValueSet = (m, e, i) =>
                    {
                        // Every pipe is created horizontal and unsloped and gets the same cover
                        // and insulation.
                        m.IsVerticalPipe = false;
                        m.IsSlopePipe = false;
                        m.IntegralCoverMaterial = cover;
                        m.IntegralInsulationMaterial = insulation;
                    }
                };
                var creationHelper = new LocationCurveCreationHelper<LayoutingPointInfo, DirectPipe>(Document, initializer);
                // One pipe per filtered segment, created in list order with its "{Id}_{i}" key.
                geometries.ForEach(e => creationHelper.Create(e.item.Index, e.item.Model.Value, pipeType2, 2));
            });
            // The document is saved once the transaction is closed (the host saves no document
            // while one is open).
            Document.Save();
            return Result.Succeeded;
        }

        /// <summary>
        /// The picker admits only CurveElement instances and prompts the user to select axis lines,
        /// using Shift or Ctrl to multi-select. The filter is named after the command.
        /// </summary>
        private System.Collections.Generic.ICollection<ElementId> ChooseElements(UIApplication uiapp)
        {
            var selectionFilterName = this.CommandName;
            var elements = ChooseElementsSelectionFilter.FilterElements(uiapp.ActiveUIDocument, (element) => { return element is CurveElement; },
                selectionFilterName, "请选择轴线(使用Shift或Ctrl多选)");

            return elements;
        }
    }
    [Transaction(TransactionMode.Manual)]
    public partial class ModifyJsjBoundary : AreaBoundaryCreationBaseCommand
    {
        /// <summary>
        /// Fixed name of the area plan this boundary command works on.
        /// </summary>
        public override string AreaPlanName { get { return "交手甲分区"; } }

        /// <summary>
        /// True only for an Active model of type AreaBoundary; IsUsedToArea applies the same test.
        /// </summary>
        public override bool CommandIsEnable
        {
            get
            {
                return this.Model.Status == EntityStatus.Active && this.Model.ComponentType == ComponentType.AreaBoundary;
            }
        }

        public override string CommandExecuteName
        {
            get
            {
                return "交手甲边界";
            }
        }

        public override bool IsUsedToArea
        {
            get
            {
                return this.Model.Status == EntityStatus.Active && this.Model.ComponentType == ComponentType.AreaBoundary;
            }
        }

        /// <summary>
        /// Returns true when the editor finishes without throwing, whether or not it changed
        /// anything, and false after an exception. The progress-loading increase at the start is
        /// matched by a decrease on both paths, so any new exit must decrease it too.
        /// </summary>
        private bool EditButtonClickCallback()
        {
            BriraLin.RAC.UserInterfaces.Common.UISetting.IncreaseProgressLoading();
            var editor = new ModifyAreaBoundaryCommand(this.CommandData.Application, this.CommandData.Application.ActiveUIDocument);
            try
            {
                var changeDone = editor.Execute();
                if (changeDone)
                {
                    var client = ProjectManager.GetProjectManager();
                    var group = ConstructorUtils.LookupLocationCurveGroup(this.CommandData.Application.ActiveUIDocument.Document, new RepositoryTemplate());
                    // Collects serialized YaoJin components classified as ZhaAnBiaoJie; their
                    // parents decide which fittings are retyped.
                    var zhouanBiaoJies = group.Serialize().Where(e => e.ComponentType == ComponentType.YaoJin && e.ComponentClassification == ComponentClassification.ZhaAnBiaoJie).ToList();
                    ComponentClassification zjType;
                    // Retyping runs only when the classification lookup returns a non-empty
                    // string; zjType is its out result.
                    if (!string.IsNullOrEmpty(ComponentClassificationHelper.LookupClassification("钢板折角避让", out zjType)))
                    {
                        // A fitting qualifies only when GetElbowAngle returns a value equal under
                        // == to 55.5 degrees in radians.
                        var angle = UnitHelper.ConvertFromDegressToRadian(55.5);
                        // Groups by parent and keeps only RectElbowFitting casts. A group passes
                        // when its parent is a DirectPipe, its fitting count is not 1, and every
                        // fitting's insulation thickness equals 0.05. For example, a pipe with two
                        // 0.05 elbows passes, while one with a single elbow is skipped.
                        var zhuYxcFitting = zhouanBiaoJies.GroupBy(e => e.Parent.Id).Select(e => new { Zou = client.LookupById(e.Key) as DirectPipe, Fittings = e.Select(b => b as RectElbowFitting).ToList().Where(b => b != null).ToList() })
                            .Where(e => e.Zou != null && e.Fittings.Count != 1 && !e.Fittings.Any(s => s.InsulationThicknessInMillimeter != 0.05)).SelectMany(e =>
                            {
                                return e.Fittings.Select(f =>
                                {
                                    return new { Fitting = f, Angle = f.GetElbowAngle(), Zou = e.Zou };
                                }).Where(f => f.Angle == angle).ToList().Select(f =>
                                {
                                    // Each qualifying fitting is serialized, then given the new
                                    // classification and type GangZhaXuanZhuanBiZhang.
                                    var model = f.Fitting.Serialize();
                                    model.ComponentClassification = zjType;
                                    model.ComponentType = ComponentType.GangZhaXuanZhuanBiZhang;
                                    return model;
                                });
                            });

                        // All retyped models are grouped into one fitting group and added in a
                        // transaction that reloads on failure; the group is built even when no
                        // fitting matched.
                        var groupModel = new RACComponent(ComponentType.DirectPipeFittingGroup, zhuYxcFitting.ToArray());
                        Document.Transactional(TransactionStrategy.ReloadIfFail, uiDoc => ConstructorUtils.AddFittingToDirectPipe(groupModel, Document));
                    }
                }
            }
            catch (Exception e)
            {
                // On any exception the model is reloaded from the repository and its schema
                // reread. An area geometry update is then reapplied, before the error text with
                // stack trace is stored and the curve notification sent.
                this.CommandData.Application.ActiveUIDocument.Document.Transactional(TransactionStrategy.ReloadIfFail, uiDoc =>
                {
                    this.Model = EvolveControl.Repository.Value.LookupById(this.Model.Id);

                    this.ComponentSchema = ComponentSchemaHelper.GetSchemaFromStore(this.Model, uiDoc.Document);

                    var request = AreaGeometryUpdateRequest.GetGeometryUpdateRequest(this.ComponentSchema.Entity
                        , this.SchemaName, this.ComponentStatus, Reason, Operation);

                    request.Update(this.CommandData.Application.ActiveUIDocument.Document);
                });
                this.ErrorMessage = e.Message + Environment.NewLine + e.StackTrace;
                BriraLin.RAC.UserInterfaces.Common.UISetting.DecreaseProgressLoading();
                this.NotifyCurve();
                return false;
            }
            BriraLin.RAC.UserInterfaces.Common.UISetting.DecreaseProgressLoading();
            return true;
        }
    }
}
