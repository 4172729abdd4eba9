/*
 * Lays out and then rebuilds components of the type that a derived command returns from
 * LayoutComponentType. Type-specific work goes through Creator, Judger and GouZaoZhuFactory.
 * ExecuteInternal runs in two phases. First it stores the active document, collects basis element
 * ids and loads family templates and symbols, then hands the dialog's layout infos to
 * AutoLayoutGouZaoZhu. Second, with the model and component accessors open, it makes sure a
 * project exists, rebuilds each stored railing view in the matching work set, and registers codes
 * for templates that still lack one. The helpers read _doc, _basisElementIds and _familySymbols,
 * which only ExecuteInternal fills, so it must run before them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using System.Windows;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RvtWrapper;
using BriraLin.RAC.Modeling.Core.ComponentShows.Core;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators.Models;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.GouZaoZhuCreators;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.Core.ComponentManager;
using System.Windows.Media.Media3D;

namespace BriraLin.RAC.UserInterfaces.Addins.RvtCommands.ComponentCreationCommands.GouZaoZhuCommands
{
    /// <summary>
    /// Every query, layout and coding step below is keyed on LayoutComponentType, so one derived
    /// class per component type reuses the whole flow.
    /// </summary>
    public abstract class GouZaoZhuBaseCommand
         : BaseCommand
    {
        /// <summary>
        /// Neither manager is assigned here; if either is null when the dialog would open, the
        /// first phase shows a message and returns Failed.
        /// </summary>
        protected IRevitModelManager _revitModelManager;
        protected IModelComponentManager _modelComponentManager;
        protected Document _doc;
        /// <summary>
        /// Reset to zero in the second phase and raised once per view that is actually rebuilt, so
        /// skipped views are not counted.
        /// </summary>
        protected int _gouZaoZhuCount;
        protected IList<FamilySymbol> _familySymbols;
        /// <summary>
        /// Filled once per run from the document by category and component type; both layout paths
        /// merge new components against these ids and delete the ones absorbed.
        /// </summary>
        protected IList<ElementId> _basisElementIds;

        protected override Result ExecuteInternal(ExternalCommandData commandData, ref string message, ElementSet
            elements)
        {
            // Every early return hands back this Failed value; only reaching the final return
            // yields Succeeded.
            Result result = Result.Failed;

            #region 获取Document

            this._doc = commandData.Application.ActiveUIDocument.Document;
            #endregion

            #region 自动搜集基点

            // With no basis element of this type in the document, a message is shown and the
            // command ends before any connection is opened.
            this._basisElementIds = GetElementIdsByCategoryAndComponentType(this._doc, this.LayoutComponentType);
            if (this._basisElementIds == null || this._basisElementIds.Count <= 0)
            {
                MessageBox.Show("请先创建适用构件或者载入相关族", "弹窗提示");
                return result;
            }
            #endregion

            #region 读取cob

            try
            {
                // Both accessors stay open while templates are read and layout runs; the finally
                // block closes them on every exit from the try.
                this.RelyComponentManager.IQuantityHandler.ComponentAccessor.OpenConnection();

                this.RelyComponentManager.INameHandler.ComponentAccessor.OpenConnection();

                #region 获取产品族
                Type2Uc t2C = new Type2Uc();
                
                List<Core.DB.Component.Infos.FamilyInfo> familyTemplates = new List<Core.DB.Component.Infos.FamilyInfo>();
                BriraLin.RAC.Core.Security.ICA.DSO.Security.SecurityOperator ica = this._relyComponentManager.GetCaContext(_domain);
                // Templates are looked up by the current model id and the component type.
                familyTemplates = t2C.GetTempFamilyT(ica, this._revitModelManager.RevitModelAccessor.ModelId, this.LayoutComponentType);

                // Templates are matched against symbols loaded in the document; an empty match
                // ends the command as Failed, with the finally still closing both connections.
                this._familySymbols = t2C.GetfamilySymbols(familyTemplates, this._doc);
                if (this._familySymbols == null || this._familySymbols.Count <= 0)
                {
                    MessageBox.Show("请先载入相关族？或者子类没有载入到项目中", "弹窗提示");
                    return result;
                }
                #endregion


                #region 进行自动排布
                if (this._modelComponentManager == null || this._revitModelManager == null)
                {
                    MessageBox.Show("请先打开模型空间", "弹窗提示");
                    return result;
                }
                else
                {
                    var layoutInfoDialog = new GouZaoZhuLayoutDialog(this._revitModelManager, this._modelComponentManager);
                    // ShowDialog blocks until the dialog closes; closing it with no layout infos
                    // ends the command as Failed and lays nothing out.
                    layoutInfoDialog.ShowDialog();
                    IList<GouZaoZhuLayoutInfo> layoutInfos = layoutInfoDialog.LayoutInfos;
                    if (layoutInfos == null || layoutInfos.Count <= 0)
                    {
                        return result;
                    }

                    this.AutoLayoutGouZaoZhu(layoutInfos);
                }
                #endregion

            }
            catch
            {
            }
            finally
            {
                this.RelyComponentManager.IQuantityHandler.ComponentAccessor.CloseConnection();
                this.RelyComponentManager.INameHandler.ComponentAccessor.CloseConnection();
            }
            #endregion
            #region 读模型空间
            try
            {
                // The UI application is set on the accessor before OpenConnection is called.
                this.RelyRevitModelManager.RevitModelAccessor.RevitApplication = commandData.Application;
                this.RelyRevitModelManager.RevitModelAccessor.OpenConnection();
                this.RelyComponentManager.IComponentAccessor.OpenConnection();

                string modelId = this.RelyRevitModelManager.RevitModelAccessor.ModelId;
                // First throws when no work set view has the V_SiTeDeZheng name, and the outer
                // catch then returns Failed; the value kept is that view's ViewId, which filters
                // components below.
                string workSetName = this.RelyComponentManager.IComponentAccessor.
                    GetModelWorkSetsViewsByModelId(modelId).First(workSetView =>
                    workSetView.Name.Equals(WorkSetsNaming.V_SiTeDeZheng)).ViewId;

                Core.DB.Project.ProjectView projectView = this.RelyComponentManager.IModelViewAccessor.GetProject(modelId);
                #region 生成工程
                // With no project yet, one is generated and read back; the read is repeated even
                // when generation throws, so a project written before the throw is still used, and
                // a still-missing project ends the command.
                if (projectView == null)
                {
                    try
                    {
                        BriraLin.RAC.Core.Security.ICA.DSO.Security.SecurityOperator ica = this._relyComponentManager.GetCaContext(_domain);
                        Type2Uc t2C = new Type2Uc();
                        bool ok = t2C.Generateproject(ica, this._revitModelManager.RevitModelAccessor.ModelId, this.RelyComponentManager.IComponentAccessor, this.LayoutComponentType);
                        projectView = this.RelyComponentManager.IModelViewAccessor.GetProject(modelId);
                        if (projectView == null)
                        {
                            return result;
                        }
                    }
                    catch
                    {
                        projectView = this.RelyComponentManager.IModelViewAccessor.GetProject(modelId);
                        if (projectView == null)
                        {
                            return result;
                        }
                    }

                }
                #endregion
                /*数量*/
                _gouZaoZhuCount = 0;

                // Only PipeRailingView components of this type whose WorkSetName equals the ViewId
                // found above are rebuilt.
                IList<PipeRailingView> gouZaoZhuViews = this.RelyComponentManager.IComponentAccessor.GetComponentViewsByModelId(modelId)
                    .Where(GouZaoZhu => GouZaoZhu.ComponentType.Equals(LayoutComponentType)
                        && GouZaoZhu.WorkSetName.Equals(workSetName))
                    .OfType<PipeRailingView>()
                    .ToList();
                ElementId proviterId = this.RelyRevitModelManager.RevitModelAccessor.ProviterElementId;
                for (int i = 0; i < gouZaoZhuViews.Count; i++)
                {
                    Core.DB.Component.Infos.ModelComponentView gouZaozhuView = gouZaoZhuViews[i];

                    // LampId is parsed as an element id here, so it must hold a numeric id.
                    // int.Parse throws on anything else, and the outer catch turns that into
                    // Failed.
                    FamilySymbol ChosedFamilySymbol = _doc.GetElement(new ElementId(int.Parse((gouZaoZhuViews[i].LampId)))) as FamilySymbol;
                    // SourceId must also hold a numeric id; it names the curve element the
                    // component was drawn from.
                    ElementId basisElementId = new ElementId(int.Parse(gouZaozhuView.SourceId));
                    IList<ElementId> ids = new List<ElementId>() { basisElementId };
                    // The source element is deleted before the component is rebuilt. A view whose
                    // source element is not a curve element is skipped and nothing is deleted.
                    IList<CurveElement> curveElements = ids.Select(id => this._doc.GetElement(id)).OfType<CurveElement>().ToList();
                    if (curveElements.Count <= 0)
                    {
                        continue;
                    }
                    this._doc.Delete(ids);

                    if (this.Creator == null)
                    {
                        continue;
                    }

                    IPipeRailingView railingView = gouZaozhuView as PipeRailingView;
                    if (railingView == null)
                    {
                        continue;
                    }

                    // The component is rebuilt from the stored descriptive info, tied to the
                    // model's provider element.
                    IPipeRailing gouZaoZhu = this.GouZaoZhuFactory.CreateByDescriptiveInfo(this._doc, railingView.RailingInfo, proviterId);

                    // A basis element is absorbed when Creator.Merge returns non-null for it; for
                    // example, with basis ids A, B and C where only B merges, only B is deleted
                    // once the component exists.
                    IList<ElementId> deleteIds = this._basisElementIds.Where(id =>
                        this.Creator.Merge(gouZaoZhu, this._doc.GetElement(id)) != null).ToList();

                    // The stored location description is applied before the component is created
                    // in the document.
                    this.Creator.SetLocationDescription(gouZaoZhu, railingView.LocationDescription);
                    this.Creator.CreateGouZaoZhu(gouZaoZhu, ChosedFamilySymbol, this._doc);

                    this._doc.Delete(deleteIds);
                    _gouZaoZhuCount++;
                }
                this.RelyComponentManager.IComponentAccessor.CloseConnection();
                this.RelyRevitModelManager.RevitModelAccessor.CloseConnection();

                #region 添加编码
                // A second security context and a fresh template list are fetched, so the coding
                // step sees templates as they stand after rebuilding.
                RAC.Core.Security.ICA.DSO.Security.SecurityOperator ica_1 = this._relyComponentManager.GetCaContext(_domain);
                Type2Uc t_1 = new Type2Uc();
                List<Core.DB.Component.Infos.FamilyInfo> familyTemplates = new List<Core.DB.Component.Infos.FamilyInfo>();
                familyTemplates = t_1.GetTempFamilyT(ica_1, this._revitModelManager.RevitModelAccessor.ModelId, this.LayoutComponentType);
                for (int i = 0; i < familyTemplates.Count; i++)
                {
                    // Only templates whose FillPtn is still int.MinValue and whose Code equals
                    // their Name get a code; all others pass unchanged.
                    if (familyTemplates[i].FillPtn == int.MinValue && familyTemplates[i].Code == familyTemplates[i].Name)
                    {
                        Core.DB.Component.Infos.FamilyInfo F_t2C = new Core.DB.Component.Infos.FamilyInfo();
                        string typecode = t_1.GenerateTypeCode(_revitModelManager, _modelComponentManager, this.LayoutComponentType, F_t2C);
                        // Both requests carry the same fresh GUID and are sent together in one
                        // InvokeServices call; their argument arrays are positional.
                        Request[] request = new Request[2];
                        request[0] = new Request();
                        string guid = RAC.Core.ComponentManager.ComponentGUIDDispatcher.GetNewGUID();
                        request[0].guid = guid;
                        request[0].type = 122;
                        request[0].args = new object[7];
                        request[0].args[0] = (object)(this._revitModelManager.RevitModelAccessor.ModelId);
                        request[0].args[1] = (object)"IGouZaoZhu";
                        request[0].args[2] = (object)typecode;
                        request[0].args[3] = (object)"";
                        request[0].args[4] = (object)"";
                        request[0].args[5] = (object)"";
                        request[0].args[6] = (object)familyTemplates[i].Id;

                        request[1] = new Request();
                        request[1].guid = guid;
                        request[1].type = 123;
                        request[1].args = new object[5];
                        // Guid.Parse needs the template's NamingItemsView.Name to be a GUID
                        // string; anything else throws and the command returns Failed.
                        request[1].args[0] = (object)Guid.Parse(familyTemplates[i].NamingItemsView.Name);
                        request[1].args[1] = (object)(this._revitModelManager.RevitModelAccessor.ModelId);
                        // args[6] already holds the template Id, and that value is passed to
                        // GenerateCode as the template argument.
                        Core.DB.Component.Infos.NamingItemsView namingitemsview = t_1.GenerateCode(_revitModelManager, _modelComponentManager, LayoutComponentType, request[0].args[6], F_t2C);
                        request[1].args[2] = (object)namingitemsview;
                        request[1].args[3] = (object)"";
                        request[1].args[4] = (object)"";
                        // The services run inside the callback and DiscardTransaction follows
                        // right after; the response array is not inspected.
                        this._relyComponentManager.GetCaContext(_domain).CallBack(f =>
                        {
                            Response[] response = f.InvokeServices(request);
                            f.DiscardTransaction();
                        });
                        // Setting FillPtn, Code, TypeCode and CodeLocked and saving the template
                        // means the int.MinValue test above no longer selects it on later runs.
                        familyTemplates[i].FillPtn = 12;
                        familyTemplates[i].Code = namingitemsview.Code;
                        familyTemplates[i].TypeCode = typecode;
                        familyTemplates[i].CodeLocked = true;
                        _relyComponentManager.UpdateFamily(ica_1, _revitModelManager.RevitModelAccessor.ModelId, familyTemplates[i]);
                    }
                }
                #endregion
            }

            catch
            {
                // Any exception in the second phase, including a failed parse or a missing work
                // set view, returns Failed; the finally still closes both connections.
                return result;
            }
            finally
            {

                this.RelyComponentManager.IComponentAccessor.CloseConnection();
                this.RelyRevitModelManager.RevitModelAccessor.CloseConnection();

            }
            #endregion
            return Result.Succeeded;
        }

        /// <summary>
        /// Creates one component per layout info that the Judger resolves to a family symbol,
        /// merges away the basis elements it covers, and queues a view record for each; all records
        /// are applied together at the end.
        /// </summary>
        protected void AutoLayoutGouZaoZhu(IList<GouZaoZhuLayoutInfo> layoutInfos)
        {
            // Each missing prerequisite returns quietly, so nothing is created and no view is
            // queued.
            if (layoutInfos == null || layoutInfos.Count <= 0)
            {
                return;
            }

            if (this._doc == null)
            {
                return;
            }

            if (this.Creator == null)
            {
                return;
            }

            if (this._modelComponentManager == null)
            {
                return;
            }

            // ExecuteInternal calls this only after checking _revitModelManager for null, which is
            // why it is read here without a check.
            string modelId = this._revitModelManager.RevitModelAccessor.ModelId;
            ElementId providerId = this._revitModelManager.RevitModelAccessor.ProviterElementId;

            // One component show for the model gathers every view in the loop; nothing reaches it
            // for good until Applay runs after the loop.
            IComponentShow componentShow = this._modelComponentManager.GetModelComponentShowCreatedByModelId(modelId);
            foreach (var layoutInfo in layoutInfos)
            {
                // Judge's result is cast straight to ViewBy; a null result skips this info, while
                // an object of another type makes the cast throw.
                ViewBy viewBy = (ViewBy)this.Judger.Judge(layoutInfo);
                if (viewBy == null)
                {
                    continue;
                }

                FamilySymbol ChosedFamilySymbol = viewBy.FamiSymbol;
                if (ChosedFamilySymbol == null)
                {
                    continue;
                }

                IGouZaoZhu gouZaoZhu = this.Creator.CreateGouZaoZhuInfo(layoutInfo, ComponentType.Component_File);
                gouZaoZhu.SpecType = "308";

                // Merge is given a 0.1 tolerance here, unlike the two-argument call in
                // LayoutSingleGouZaoZhu.
                IList<ElementId> deleteids = this.Creator.Merge(gouZaoZhu, _basisElementIds, 0.1);
                this.Creator.CreateGouZaoZhu(gouZaoZhu, ChosedFamilySymbol, this._doc);
                // Opening ids are read from the merged elements before Delete removes those
                // elements from the document.
                gouZaoZhu.OpeningEids = this.RelyRevitModelManager.RevitModelAccessor.IGeometryObjectIdHandler.GetOpeningIdByEid(deleteids);

                this._doc.Delete(deleteids);
                

                #region 调整初始构件的位置
                // Each polygon vertex keeps only X and Y, narrowed to float, and Z is dropped;
                // XYZ(1.5, 2.25, 3) becomes {1.5f, 2.25f}.
                List<float[]> ploy = new List<float[]>();
                foreach (XYZ v in viewBy.PolyVList) {
                    ploy.Add(new float[] { (float)v.X, (float)v.Y });
                }
                gouZaoZhu.Ploy = ploy;
                // The length is written back to the layout info only after the component has been
                // created.
                layoutInfo.Length = viewBy.Deff;
                
                #endregion

                // The view takes its work set, project, folder and family fields from the judged
                // ViewBy, not from the layout info.
                IGouZaoZhuView gouZaoZhuView = this.GouZaoZhuFactory.CreateGouZaoZhuView(gouZaoZhu);
                gouZaoZhuView.WorkSetName = viewBy.WorkSetName;

                gouZaoZhuView.ArchitectureId = viewBy.ArchitectureId;
                gouZaoZhuView.ProjectFolderId = viewBy.ProjectFolderId;
                gouZaoZhuView.ProjectFolderName = viewBy.ProjectFolderName;
                gouZaoZhuView.ProjectId = viewBy.ProjectId;
                gouZaoZhuView.ProjectName = viewBy.ProjectName;
                gouZaoZhuView.LampName = viewBy.Faminame;
                gouZaoZhuView.LampId = viewBy.FamiId;

                componentShow.AddGouZaoZhuView(gouZaoZhuView);
            }

            // All queued views are applied in one call, then the model accessor is closed.
            componentShow.Applay();
            this.RelyRevitModelManager.RevitModelAccessor.CloseConnection();
        }

        /// <summary>
        /// Lays out a single component with the symbol named by layoutInfo.FamiName, fills the view
        /// from the layout info itself rather than from a ViewBy, and writes the pipe height back
        /// to the info.
        /// </summary>
        private BriraLin.RvtWrapper.Core.DB.IFamilyInstance LayoutSingleGouZaoZhu(GouZaoZhuLayoutInfo layoutInfo, IComponentShow componentShow)
        {
            // layoutInfo.FamiName must match the name of a symbol in _familySymbols; with no match
            // this yields null and reading its Name below throws.
            FamilySymbol ChosedFamilySymbol = _familySymbols.FirstOrDefault(symbol => symbol.Name.Equals(layoutInfo.FamiName));

            IGouZaoZhu gouZaoZhu = this.Creator.CreateGouZaoZhuInfo(layoutInfo, ComponentType.Component_File);
            IList<ElementId> deleteids = this.Creator.Merge(gouZaoZhu, _basisElementIds);
            this.Creator.CreateGouZaoZhu(gouZaoZhu, ChosedFamilySymbol, this._doc);
            gouZaoZhu.OpeningEids = this.RelyRevitModelManager.RevitModelAccessor.IGeometryObjectIdHandler.GetOpeningIdByEid(deleteids);
            this._doc.Delete(deleteids);

            IGouZaoZhuView gouZaoZhuView = this.GouZaoZhuFactory.CreateGouZaoZhuView(gouZaoZhu);
            gouZaoZhuView.WorkSetName = layoutInfo.WorkSetName;
            gouZaoZhuView.ArchitectureId = layoutInfo.ArchitectureView.Id;
            gouZaoZhuView.ProjectFolderId = layoutInfo.ProjectFolderId;
            gouZaoZhuView.ProjectFolderName = layoutInfo.ProjectFolderName;
            gouZaoZhuView.ProjectId = layoutInfo.ProjectId;
            gouZaoZhuView.ProjectName = layoutInfo.ProjectName;
            gouZaoZhuView.LampName = ChosedFamilySymbol.Name;
            // LampId is stored as the symbol's integer id in string form, the form the rebuild
            // loop in ExecuteInternal parses back with int.Parse.
            gouZaoZhuView.LampId = ChosedFamilySymbol.Id.IntegerValue.ToString();

            // The created component's pipe height is copied back so the caller sees the height
            // actually used.
            layoutInfo.Height = gouZaoZhu.PipeHeight;
        
            componentShow.AddGouZaoZhuView(gouZaoZhuView);
            return gouZaoZhu;
        }
    }
}
