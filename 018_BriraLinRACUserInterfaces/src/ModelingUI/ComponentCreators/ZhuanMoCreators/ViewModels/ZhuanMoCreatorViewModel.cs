/*
 * A WPF view model, exported to MEF as a single shared part, that drives creation of ZhuanMo
 * components in a Revit document. The OK command (OnOkReady) stores the chosen width in
 * ZhuanMoSettings and then branches on the FaBan and auto-creating checkboxes. It runs auto
 * layout, creates FaBan/FengBan components inside a transaction group, or builds an assembly
 * instance from either a cached computed queue or the current selection.
 * CreateLengthBaseOnDuanJianParams builds ZhuanMo models for located information records inside
 * one Revit transaction, adjusts curve ends and groups the results by parent instance into
 * ZhuanMoModel objects; CreateZhuanMoAfterLocation takes such models and creates ZhuanMo types
 * from them. Shared state includes _isCanceled, which stops the per-record loop, and
 * _autoCreatingQueues, which caches assembly members for one auto run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using BriraLin.RAC.Core.Core.ComponentManager;
using BriraLin.RAC.Core.Core.Property;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Modeling.Core.ComponentShows.Core;
using BriraLin.RAC.Modeling.Core.Tools;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuanMoCreators.Models;
using BriraLin.RAC.Utility;
using BriraLin.RAC.Utility.Helper;
using BriraLin.RvtWrapper.Core.Creation;
using BriraLin.RvtWrapper.Core.DB;
using BriraLin.RvtWrapper.Core.Utilities;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using XYZ = BriraLin.RvtWrapper.Core.DB.XYZ;
using BuiltInCategory = Autodesk.Revit.DB.BuiltInCategory;
namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentCreators.ZhuanMoCreators.ViewModels
{
    /// <summary>
    /// 转模组件创建的ViewModel
    /// </summary>
    [Export, PartCreationPolicy(CreationPolicy.Shared)]
    public partial class ZhuanMoCreatorViewModel : NotificationObject
    {
        /// <summary>
        /// 转模的类
        /// </summary>
        public class ZhuanMoModel
        {
            /// <summary>
            /// 转模实例
            /// </summary>
            public Dictionary<IElement, XYZ> Members { set; get; }

            /// <summary>
            /// Set from the record's Definition when a group is started; CreateZhuanMoAfterLocation
            /// reads its Id, Name and DefineFrom to find and classify the parent element.
            /// </summary>
            public ModelInstance ParentInstance { set; get; }

            /// <summary>
            /// The first ModelInstance created for the group; later records added to the same group
            /// do not replace it, and CreateZhuanMoAfterLocation finds the created element by this
            /// instance's GUID and uses its hand and facing orientations.
            /// </summary>
            public ModelInstance ZhuanMoInstance { set; get; }
        }

        /// <summary>
        /// Read through the field, not the property, in the creation loop; it is checked before
        /// each record, so setting it true lets the current record finish, breaks the loop, and
        /// still commits the records already processed.
        /// </summary>
        private bool _isCanceled;

        /// <summary>
        /// 是否取消或完成了创建
        /// </summary>
        public bool IsCanceled
        {
            get { return _isCanceled; }
            set
            {
                // PropertyChanged is raised only on an actual change, so assigning the same value
                // again notifies no bindings.
                if (_isCanceled != value)
                {
                    _isCanceled = value;
                    RaisePropertyChanged(() => IsCanceled);
                }
            }
        }

        /// <summary>
        /// 当前活动文档
        /// </summary>
        public IDocument Document
        {
            // Resolved on every read from the imported creation application, so it follows
            // whichever document is active at that moment and depends on MEF having set
            // CreationApplication.
            get { return _creationApplication.ActiveDocument(); }
        }

        /// <summary>
        /// MEF passes the two managers here; the [Import] properties are filled only after the
        /// constructor returns, so nothing in the constructor may touch _creationApplication.
        /// </summary>
        [ImportingConstructor]
        public ZhuanMoCreatorViewModel(IComponentGroupManager componentGroupManager, IRevitModelManager revitModelManager)
        {
            _componentGroupManager = componentGroupManager;
            _revitModelManager = revitModelManager;
            // Starts empty and is exposed only as the same list instance through TbkItems;
            // OnOkReady treats its entries as width options, so options must be added to this list
            // itself.
            _tbkItems = new List<string>();
            // The command parameter is the dialog Window, which lets the auto-layout branch of
            // OnOkReady close it.
            OnOkCommand = new DelegateCommand<Window>(OnOkReady);
        }

        /// <summary>
        /// 自动布局转模
        /// </summary>
        /// <param name="document"></param>
        /// <param name="ids"></param>
        /// <param name="action"></param>
        public void AutoLayoutZhuanMo(Document document, IList<Element> ids, Action<int, int, string> action)
        {
            LayoutMoulds(document, ids, action);
        }

        /// <summary>
        /// 移动转模
        /// </summary>
        /// <param name="instances"></param>
        private void MoveMember(IEnumerable<ModelInstance> instances)
        {
        }

        /// <summary>
        /// 是否设置好转换的转模的定位信息
        /// </summary>
        /// <param name="other"></param>
        /// <param name="instance"></param>
        /// <returns></returns>
        public bool SetZhuanMoLocationInfo(IElement other, ZhuanMoInformation instance)
        {
            return true;
        }

        /// <summary>
        /// 得到构件的面集合
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        private IFaceArray GetFaceArray(IElement other)
        {
            // Only faces of solids found inside GeometryInstance objects are collected; any other
            // top-level geometry object is skipped, so an element without instance geometry yields
            // an empty array.
            var result = new IFaceArray();
            var ops = _creationApplication.Create().GetGeometryObjectFromReference(other.GetReference(), Transform.Identity);
            foreach (var op in ops)
            {

                var solid = op as GeometryInstance;
                if (solid != null)
                {
                    var instanceFigure = solid.GetInstanceGeometry();
                    foreach (var geoObj in instanceFigure)
                    {
                        // Non-solid objects in the instance geometry, such as curves or points,
                        // contribute no faces.
                        if (geoObj.IsSolid())
                        {
                            var innerSolid = geoObj.AsSolid();
                            foreach (var face in innerSolid.Faces)
                            {
                                result.Append(face);
                            }
                        }
                    }

                }
            }

            return result;

        }

        /// <summary>
        /// 根据转约定义和实例创建转模模型
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="zhuanMoInformation"></param>
        /// <returns></returns>
        public Dictionary<IElement, XYZ> CreateZhuanMoModel(ModelInstance instance, ZhuanMoInformation zhuanMoInformation, IComponentShow creatingComponent)
        {
            var model = (ModelInstance)instance.Clone2();
            var modelDefine = model.DefineFrom as ModelDefine;
            // The rotation angle comes from one of two sources: from a matching child when the
            // clone belongs to a known component, otherwise from a ModelDefine looked up in the
            // table; if neither finds a match the angle stays 0.
            var comp = _componentManager.getCompWithModelInstance(model);
            ModelDefine parentModelDefine = null;
            var angle = 0d;
            if (comp != null)
            {
                // Picks the first child whose material list contains each GUANG_HJL fitting entry;
                // with no match the default pair has a null Key, so modelDefine1 is null and the
                // angle remains 0.
                var res =
                    comp.childAndProperty.FirstOrDefault(
                        p => p.Key is ModelInstance && DefineStrings.RAC_MATERIAL_FITTING_GUANG_HJL.ContainEach(((ModelInstance)p.Key).MaterialAndSpecDic[DefineStrings.RAC_MATERIAL]));
                var modelDefine1 = res.Key as ModelInstance;
                if (modelDefine1 != null)
                {
                    var defineFrom = modelDefine1.DefineFrom;
                    // The angle is held as an integer in the define's Second value and widened to
                    // double.
                    angle = Utiilty.ExtremCast<int, double>(defineFrom.Second.Value);
                }
            }
            else
            {
                ComponentDefine parentComponentDefine = new ComponentDefine();
                parentComponentDefine.SetDefine(DefineStrings.FORTH_ITEM,
                                                modelDefine.Forth.Value);
                // The filter restricts the table fetch to defines with the LPT_GUANG_HJL_BH spec
                // id; the component define carries only the Forth item copied from this model's
                // define.
                var whereClause = string.Format(@" LPT_MaterialAndSpec_ID ='{0}'", DefineStrings.LPT_GUANG_HJL_BH);

                var modelDefines = ModelDefineTableHelper.FetchEquals(parentComponentDefine, whereClause);

                // The first fetched define whose spec id appears in this model's material list
                // wins; a null result leaves the angle at 0.
                parentModelDefine = modelDefines.FirstOrDefault(p => (model.MaterialAndSpecDic[DefineStrings.RAC_MATERIAL]).ContainEach(p.LPT_MaterialAndSpec_ID.Value));
                if (parentModelDefine != null)
                    angle = Utiilty.ExtremCast<int, double>(parentModelDefine.Second.Value);
            }

            // The direction is derived from the Third value and the move distance from Fifth, and
            // both are passed with the angle to the overload below.
            var direction = TransUtiilty.GetJiaoDuDreciton(modelDefine.Third.Value);
            var moveDist = Utiilty.ExtremCast<int, double>(modelDefine.Fifth);
            // Several arguments are gated: a null First is treated as false, and the reversal flag
            // counts only when First has a value. The curve and the A/B distances are passed only
            // when CurvesIsChanged, otherwise null and 0. For example, First = null and
            // IsCurveReversed = true pass false, false.
            return CreateZhuanMoModel(model.ToInstance(), zhuanMoInformation.Location.Item3, zhuanMoInformation.DirectionVector,
                                      zhuanMoInformation.First.HasValue && zhuanMoInformation.First.Value, angle, direction, moveDist,
                                      zhuanMoInformation.First.HasValue ? zhuanMoInformation.IsCurveReversed : false,
                                      zhuanMoInformation.CurvesIsChanged ? zhuanMoInformation.Curve : null,
                                      zhuanMoInformation.CurvesIsChanged ? zhuanMoInformation.DistanceA : 0,
                                      zhuanMoInformation.CurvesIsChanged ? zhuanMoInformation.DistanceB : 0,
                                      Utiilty.GetDofFitting(model, creatingComponent, zhuanMoInformation.GongXuType)
                );
        }

        /// <summary>
        /// 根据转模轴向转动转模模型，使得与所依附管件的长度一致
        /// </summary>
        /// <param name="document"></param>
        /// <param name="zhuanMoInformations"></param>
        /// <param name="accept"></param>
        /// <returns></returns>
        private bool CreateLengthBaseOnDuanJianParams(Document document, IList<ZhuanMoInformation> zhuanMoInformations,
                                                      Action<int, int, string> accept)
        {
            // Groups the instances created per record by the component instance they attach to, so
            // each ZhuanMoModel ends up holding all members sharing one parent.
            var results = new List<ZhuanMoModel>();
            // Drops null records and those whose Location.Item1 is false; the result is a new
            // list, so the caller's list is untouched and progress totals count only located
            // records.
            zhuanMoInformations = zhuanMoInformations.Where(z => z != null).Where(z => z.Location.Item1).ToList();
            var length = zhuanMoInformations.Count;
            int count = 0;
            // Filled by PreviewCommit and turned into FailedIds after the main commit.
            IList<Element> failuedIds = null;
            Autodesk.Revit.DB.Transaction trans = null;
            try
            {
                // Snapshot of added element ids taken before this transaction starts; a record's
                // CurveId found here is treated like a newly created curve.
                IList<ElementId> changedIds = document.GetElementIdsOfAddedElements().ToList();

                trans =
                    new Autodesk.Revit.DB.Transaction(
                        BriraLin.RvtWrapper.Adapters.Adapter.UnWrapDocument(document),
                        "根据转约定义和实例创建转模模型");
                // One transaction spans the whole loop, so an exception at any record rolls back
                // every change made by earlier records.
                trans.Start();
                foreach (var z in zhuanMoInformations)
                {
                    if (!_isCanceled)
                    {
                        // A malformed instance id string makes new Guid throw, which reaches the
                        // catch and makes the method return false.
                        var other = _revitModelManager.try_fetch_itself(CommonUtils.Constants.KIND_MODEL_INSTANCE,
                                                              new Guid(z.Definition.TheComponentInstanceID.Value));
                        // Only the first ModelInstance key of the returned dictionary is kept for
                        // this record.
                        ModelInstance zhuanMoInstance = CreateZhuanMoModel(z.ZhuanMoInstance, z, z.CreatingComponentInstance).Keys.OfType<ModelInstance>().FirstOrDefault();
                        // Curves are adjusted only when the fetched instance resolves to a Revit
                        // element and the record has a curve; otherwise the record is only counted
                        // and grouped.
                        if (other.ToRevitSelfElement() != null && z.Curve != null)
                        {
                            // Curves created in this document, or present in the added-id
                            // snapshot, have their end moved in place; any other curve is handled
                            // through the model manager below.
                            if (z.Curve.IsNewlyCreatedBy(document) || changedIds.Contains(z.CurveId))
                            {
                                // The flag passed to ChangeEnd is true when First.Value and
                                // IsCurveReversed differ, and false when they match. For example,
                                // First true with not reversed gives true, and First false with
                                // reversed gives true.
                                if (z.First == true)
                                {
                                    if (!z.IsCurveReversed)
                                    {
                                        z.Curve.ChangeEnd(document,
                                                              z.Location.Item3,
                                                              true);
                                    }
                                    else
                                    {
                                        z.Curve.ChangeEnd(document,
                                                              z.Location.Item3,
                                                              false);
                                    }
                                }
                                else
                                {
                                    if (z.IsCurveReversed)
                                    {
                                        z.Curve.ChangeEnd(document,
                                                              z.Location.Item3,
                                                              true);
                                    }
                                    else
                                    {
                                        z.Curve.ChangeEnd(document,
                                                              z.Location.Item3,
                                                              false);
                                    }
                                }
                            }
                            else
                            {
                                // When the curve id is not registered with the model manager under
                                // either kind, a reference line is built: its end is moved to the
                                // location point, it is wrapped as a generic-model DirectShape,
                                // and it is registered against the creating component.
                                if (
                                    !_revitModelManager.containsKey(CommonUtils.Constants.KIND_MODEL_INSTANCE,
                                                                   z.CurveId.IntegerValue.ToString()) &&
                                    !_revitModelManager.containsKey(CommonUtils.Constants.KIND_PIPELINE_INSTANCE,
                                                                        z.CurveId.IntegerValue.ToString()) &&
                                    !_revitModelManager.containsKey(CommonUtils.Constants.KIND_MODEL_INSTANCE, z.CurveId.IntegerValue.ToString()) &&
                                    !_revitModelManager.containsKey(CommonUtils.Constants.KIND_PIPELINE_INSTANCE, z.CurveId.IntegerValue.ToString()))
                                {

                                    var transaction = new Autodesk.Revit.DB.Transaction(
                                        BriraLin.RvtWrapper.Adapters.Adapter.UnWrapDocument(document), "创建参考线");


                                    ILine line = (ILine)z.Curve.Clone();

                                    line.ChangeEnd(document,
                                                       z.Location.Item3,
                                                       true);
                                    var geoSet = BriraLin.RvtWrapper.Adapters.Adapter.UnWrapDocument(document).Application.Create.NewGeometrySet();
                                    geoSet.AddGeometricObject(line);
                                    transaction.Start();
                                    DocumentHelper.dealTransWarningsRightNow(transaction);
                                    DirectShape ds = DirectShape.CreateElement(BriraLin.RvtWrapper.Adapters.Adapter.UnWrapDocument(document),
                                                                               new ElementId(BuiltInCategory.OST_GenericModel));
                                    ds.SetShape(geoSet);
                                    // This assignment to failuedIds is replaced by the later
                                    // PreviewCommit on the outer transaction, so only the outer
                                    // result reaches FailedIds.
                                    DocumentHelper.PreviewCommit(out failuedIds, transaction);

                                    // Registers the DirectShape as a model-instance information
                                    // component owned by the creating component's GUID.
                                    document.CreateInfomationComponent(ds.Id.toRaacELementId(),
                                                                       z.CreatingComponentInstance.GUID,
                                                                       CommonUtils.Constants.KIND_MODEL_INSTANCE, true);
                                }
                                // With First true the registered model is moved using the location
                                // point and a newly created XYZ; otherwise it uses the line's
                                // start point (end 0) and the location point. A curve that is not
                                // an ILine throws InvalidCastException here, which rolls
                                // everything back.
                                if (z.First == true)
                                {
                                    _revitModelManager.TryMoveModel(
                                        z.CurveId.IntegerValue.ToString(), z.Location.Item3.toRevitPoint(),
                                        CreationApplication.Create().NewXYZ());
                                }
                                else
                                {
                                    _revitModelManager.TryMoveModel(
                                        z.CurveId.IntegerValue.ToString(), ((ILine)z.Curve)
                                                                                          .GetEndPoint(0),
                                        z.Location.Item3);
                                }
                            }

                        }

                        // Progress is reported once per processed record, before grouping, with
                        // the filtered record count as the total.
                        count++;
                        accept(count, length, "正在处理：" + z.Name);
                        // A record joins an existing group when its Definition id equals the GUID
                        // string of any ModelInstance already among that group's members. For
                        // example, if record B's Definition id is the GUID of the instance created
                        // for record A, B's instance is added to A's group rather than starting a
                        // new one.
                        if (results.Any(p => z.Definition.TheComponentInstanceID != null && p.Members != null && p.Members.Keys.OfType<ModelInstance>().Any(q => q.GUID.ToString() == z.Definition.TheComponentInstanceID.Value)))
                        {
                            var owner = results.First(
                                p => z.Definition.TheComponentInstanceID != null && p.Members != null && p.Members.Keys.OfType<ModelInstance>().Any(q => q.GUID.ToString() == z.Definition.TheComponentInstanceID.Value));

                            // Dictionary.Add throws on a duplicate key; the catch below then
                            // rolls back and disposes the transaction and returns false.
                            owner.Members.Add(zhuanMoInstance.ToRevitSelfElement(),
                                              z.ZhuanMoInstance.HandOrientation.toRevitVector());
                        }
                        else
                            results.Add(new ZhuanMoModel()
                            {
                                Members = new Dictionary<IElement, XYZ>()
                                                                             {
                                                                                 { zhuanMoInstance.ToRevitSelfElement(),
                                                                                   z.ZhuanMoInstance.HandOrientation.toRevitVector()
                                                                                 }
                                                                             },
                                ParentInstance = z.Definition,
                                ZhuanMoInstance = zhuanMoInstance
                            });
                    }
                    else
                        break;
                }

                // Results are committed through InstanceHelper while the transaction is still
                // open, before failures are previewed and the transaction is committed.
                InstanceHelper.Commit(results);
                DocumentHelper.PreviewCommit(out failuedIds, trans);
                trans.Commit(_creationApplication.Transactors().Transactor,
                             "根据转约定义和实例创建转模模型");
                trans.Dispose();
                // FailedIds is updated only on success; on an exception it keeps whatever value it
                // had before.
                FailedIds = failuedIds.Select(p => p.Id).ToList();
            }
            catch (Exception ex)
            {
                // Cleanup runs only when the transaction was created and is still valid, and
                // rollback only when it started and has not ended.
                if (trans != null && trans.IsValidObject)
                {
                    if (trans.HasStarted() && !trans.HasEnded())
                        trans.RollBack();
                    trans.Dispose();
                }
                // The exception is swallowed; the caller sees only false, and progress already
                // reported is not reset.
                return false;
            }

            return true;
        }
        //创建转模位置构造之后的东西
        private bool CreateZhuanMoAfterLocation(Document document, Action<int, int, string> accept, IList<ZhuanMoModel> zhuanMoModels
            )
        {

            // The total is one step per model plus a final commit step. For example, 3 models
            // report 1/4, 2/4 and 3/4, then 4/4 with the commit message.
            var lengthX = zhuanMoModels.Count + 1;
            int count = 0;

            foreach (var zhuanMoModel in zhuanMoModels)
            {
                count++;

                accept(count, lengthX, "正在处理：" + zhuanMoModel.ParentInstance.Name);



                var parent = zhuanMoModel.ParentInstance.Id;


                // The created ZhuanMo element is looked up among added elements by its instance
                // GUID string; if it is not found, that model is skipped without error.
                var zhuanMo = document.GetElement(document.GetElementIdsOfAddedElements(), zhuanMoModel.ZhuanMoInstance.GUID.ToString());
                // A temporary ModelDefine carrying only the parent's Second and Third items
                // decides whether the parent counts as a ShouFan component; other parents get no
                // ZhuanMo type.
                if (zhuanMo != null)
                    if (Utiilty.IsShouFanComponent(new ModelDefine() { TheBIMComponentDefine = new ComponentDefine() { SencondItem = zhuanMoModel.ParentInstance.DefineFrom.BIMComponentDefine.SencondItem, ThirdItem = zhuanMoModel.ParentInstance.DefineFrom.BIMComponentDefine.ThirdItem } }))
                    {
                        ElementId newId = parent.ToElementId();

                        // Builds the ZhuanMo type against the parent element, using a Z-up vector
                        // and the ZhuanMo instance's hand and facing orientations.
                        document.New2().NewZhuanMoType(zhuanMo,
                                                     document.GetElement(newId),
                                                     new XYZ(0, 0, 1),
                                                     zhuanMoModel.ZhuanMoInstance.HandOrientation.toRevitVector(),
                                                     zhuanMoModel.ZhuanMoInstance.FacingOrientation.toRevitVector());
                    }
            }
            // One history component group is created after all models are processed, followed by
            // the final progress step.
            _componentGroupManager.new_history_cg();
            count++;
            accept(count, lengthX, "正在提交");
            return true;
        }

        protected IModelComponentManager ComponentManager
        {
            get { return _componentManager; }
        }

        protected IPropertyManager PropertyManager
        {
            get { return _propertyManager; }
        }


        /// <summary>
        /// Set by MEF after construction; Document, OnOkReady and AutoCreatingQueues all read the
        /// active document through it.
        /// </summary>
        [Import]
        public ICreationApplication CreationApplication
        {
            get { return _creationApplication; }
            set { _creationApplication = value; }
        }

        [Import]
        public IFeetUtils FeetUtils
        {
            get { return _footUtils; }
            set { _footUtils = value; }
        }

        [Import]
        public ISolidUtils SolidUtils
        {
            get { return _solidUtils; }
            set { _solidUtils = value; }
        }
        private bool _isSucceed;

        /// <summary>
        /// 是否成功创建
        /// </summary>
        public bool IsSucceed
        {
            get
            {
                return _isSucceed;
            }
            set
            {
                if (_isSucceed != value)
                {
                    _isSucceed = value;
                    RaisePropertyChanged(() => IsSucceed);
                }
            }
        }

        /// <summary>
        /// Written by CreateLengthBaseOnDuanJianParams and by both assembly branches of OnOkReady;
        /// the check compares references, so each newly built list raises a notification.
        /// </summary>
        private IList<ElementId> _failedIds;

        /// <summary>
        /// 创建失败的
        /// </summary>
        public IList<ElementId> FailedIds
        {
            get
            {
                return _failedIds;
            }
            set
            {
                if (_failedIds != value)
                {
                    _failedIds = value;
                    RaisePropertyChanged(() => FailedIds);
                }
            }
        }
        /// <summary>
        /// Cleared at the start of OnOkReady.
        /// </summary>
        public bool CanLayoutZhuanMo
        {
            get { return _canLayoutZhuanMo; }
            set
            {
                if (_canLayoutZhuanMo != value)
                {
                    _canLayoutZhuanMo = value;
                    RaisePropertyChanged(() => CanLayoutZhuanMo);
                }
            }
        }

        public List<string> TbkItems
        {
            get { return _tbkItems; }
        }

        /// <summary>
        /// Text that OnOkReady parses as whole millimetres; a null or empty value falls back to the
        /// smallest listed width option.
        /// </summary>
        public string ZhuanMoWidth
        {
            get { return _zhuanMoWidth; }
            set
            {
                if(_zhuanMoWidth != value)
                {
                    _zhuanMoWidth = value;
                    RaisePropertyChanged(() => ZhuanMoWidth);
                }
            }
        }

        public bool IsDuJiChecked
        {
            get
            {
                return _isDuJiChecked;
            }
            set
            {
                if (_isDuJiChecked != value)
                {
                    _isDuJiChecked = value;
                    RaisePropertyChanged(() => IsDuJiChecked);
                }
            }
        }

        public bool IsTiaoJiChecked
        {
            get
            {
                return _isTiaoJiChecked;
            }
            set
            {
                if (_isTiaoJiChecked != value)
                {
                    _isTiaoJiChecked = value;
                    RaisePropertyChanged(() => IsTiaoJiChecked);
                }
            }
        }

        public bool IsFaBanChecked
        {
            get
            {
                return _isFaBanChecked;
            }
            set
            {
                if(_isFaBanChecked != value)
                {
                    _isFaBanChecked = value;
                    RaisePropertyChanged(() => IsFaBanChecked);
                }
            }
        }

        public bool IsAutoCreating
        {
            get
            {
                return _isAutoCreating;
            }
            set
            {
                if(_isAutoCreating != value)
                {
                    _isAutoCreating = value;
                    RaisePropertyChanged(() => IsAutoCreating);
                }
            }
        }

        public bool IsHandedCreating
        {
            get
            {
                return _isHandedCreating;
            }
            set
            {
                if(_isHandedCreating != value)
                {
                    _isHandedCreating = value;
                    RaisePropertyChanged(() => IsHandedCreating);
                }
            }
        }

        public DelegateCommand<Window> OnOkCommand
        {
            get
            {
                return _onOkCommand;
            }
            set
            {
                if(_onOkCommand != value)
                {
                    _onOkCommand = value;
                    RaisePropertyChanged(() => OnOkCommand);
                }
            }
        }

        private void OnOkReady(Window window)
        {
            CanLayoutZhuanMo = false;
            // Width candidates are TbkItems minus the three curve-connect constants. The default
            // string sort is not numeric, so {"80", "100"} sorts as "100", "80" and "100" becomes
            // the fallback.
            var zhuanMoWidths = _tbkItems.Except(new List<string>() { DefineStrings.RAC_CURVE_CONNECT_SAN,
                DefineStrings.RAC_CURVE_CONNECT_SI, DefineStrings.RAC_CURVE_CONNECT_WU }).ToList();
            zhuanMoWidths.Sort();
            var zhuanMoWidth = zhuanMoWidths.FirstOrDefault();
            if (!string.IsNullOrEmpty(ZhuanMoWidth))
                zhuanMoWidth = ZhuanMoWidth;
            // int.Parse throws when the chosen text is not a whole number, or is null because no
            // option and no typed width exist; the exception leaves the command. The millimetre
            // value is multiplied by OneMm2FeishuRate before saving.
            ZhuanMoSettings.Default.ZhuanMoLength = int.Parse(zhuanMoWidth) * Utiilty.OneMm2FeishuRate;

            ZhuanMoSettings.Default.Save();
            // Branch order matters: FaBan with auto runs auto layout and closes the window; FaBan
            // alone creates FaBan/FengBan components; auto alone builds an assembly from the
            // computed queue; neither builds one from the current selection. Only the first branch
            // closes the window.
            if (IsFaBanChecked && IsAutoCreating)
            {
                AutoLayoutZhuanMo(CreationApplication.ActiveDocument());
                window.Close();
            }
            else if (IsFaBanChecked)
            {
                // The transaction group makes all CreateFaBanFengBan calls and the
                // information-component registration commit as one undoable unit before the view
                // is refreshed.
                var transactionGroup = new TransactionGroup(DocumentHelper.getDocument(CreationApplication.ActiveDocument()));
                transactionGroup.Start("创建发板封板构件");
                foreach (var modelInstance in GetAllZhuanMoDefine(CreationApplication.ActiveDocument()))
                {
                    modelInstance.CreateFaBanFengBan();
                }
                CreateInfomationComponourtentForAllFaBanFengBan(CreationApplication.ActiveDocument());
                transactionGroup.Commit();
                CreationApplication.AppCommands().Refresh();
            }
            else if (IsAutoCreating)
            {
                // Clearing the cache before RetryTransaction makes this run compute a fresh queue
                // from the current selection.
                _autoCreatingQueues = null;
                DocumentHelper.RetryTransaction(delegate
                {
                    var transaction = new Autodesk.Revit.DB.Transaction(DocumentHelper.getDocument(CreationApplication.ActiveDocument()), "讨厌的轴向转动对象");
                    transaction.Start();
                    DocumentHelper.dealTransWarningsRightNow(transaction);
                    // The assembly is made from the queued element ids, with an empty list as the
                    // second argument.
                    var group = DocumentHelper.getDocument(CreationApplication.ActiveDocument()).Create.NewAssemblyInstance(AutoCreatingQueues(true),
                                                                                  new List<ElementId>());
                    DocumentHelper.dealTransWarningsRightNow(transaction);
                    // The assembly type name is set to the EmptyInstance class name, the same as
                    // in the selection branch.
                    group.AssemblyTypeName = "BriraLin.RAC.Core.DB.Component.Instances.EmptyInstance";
                    IList<Element> failuredIds;
                    // Failures are previewed before the commit, and IsSucceed is set before
                    // transaction.Commit runs.
                    DocumentHelper.PreviewCommit(out failuredIds, transaction);
                    FailedIds = failuredIds.Select(p => p.Id).ToList();
                    IsSucceed = true;
                    transaction.Commit();
                }, CreationApplication.Transactors().Transactor);
            }
            else
            {
                DocumentHelper.RetryTransaction(delegate
                                                    {
                                                        var transaction = new Autodesk.Revit.DB.Transaction(DocumentHelper.getDocument(CreationApplication.ActiveDocument()),
                                                                                                "根据转模方向创建转模");
                                                        transaction.Start();
                                                        DocumentHelper.dealTransWarningsRightNow(transaction);

                                                        // All elements in the current selection become the
                                                        // assembly members, with no ShouFan filtering.
                                                        var group = DocumentHelper.getDocument(CreationApplication.ActiveDocument()).Create.NewAssemblyInstance(
                                                DocumentHelper.getDocument(CreationApplication.ActiveDocument()).Selection().Elements.OfType<Element>().Select(p => p.Id).
                                                    ToList(),
                                                                                              new List<ElementId>());
                                                        DocumentHelper.dealTransWarningsRightNow(transaction);
                                                        group.AssemblyTypeName =
                                                            "BriraLin.RAC.Core.DB.Component.Instances.EmptyInstance";

                                                        IList<Element> failuredIds;
                                                        DocumentHelper.PreviewCommit(out failuredIds,
                                                                                     transaction);
                                                        FailedIds = failuredIds.Select(p => p.Id).ToList();
                                                        IsSucceed = true;
                                                        transaction.Commit();
                                                    }, CreationApplication.Transactors().Transactor);
                                                    
            }
        }
        private void OnCancel()
        {
            // Setting this stops CreateLengthBaseOnDuanJianParams before its next record.
            IsCanceled = true;
        }

        private void CreateInfomationComponourtentForAllFaBanFengBan(IDocument iDocument)
        {
            var elements = new List<IElement>();
            // Gathers every element linked to each group in the document; an element linked to
            // several groups is added once per group.
            iDocument.GroupIds().ForEach(p => elements.AddRange(iDocument.GetElement(p).LinkElementIds().Select(q => iDocument.GetElement(q))));
            // Elements recorded in CommandHelper.map are removed, so only elements outside those
            // lists can be registered.
            CommandHelper.map.Values.SelectMany(p => p).ToList().ForEach(p => elements.Remove(iDocument.GetElement(p)));
            // Each remaining element found in map_fabanfengban is registered as a model-instance
            // information component, using the RACComponentID property of its matching entry;
            // First throws if that lookup finds no entry.
            elements.Where(p => CommandHelper.map_fabanfengban.SelectMany(q => q.Keys).Contains(p.Id)).ToList().ForEach(p => iDocument.CreateInfomationComponent(p.Id, CommandHelper.map_fabanfengban.Keys.SelectMany(q => q).First(q => q == p.Id).GetElement(iDocument).GetProperty().RACComponentID, CommonUtils.Constants.KIND_MODEL_INSTANCE, true));
        }

        /// <summary>
        /// Cache filled by AutoCreatingQueues and cleared by OnOkReady before each auto run.
        /// </summary>
        private IList<ElementId> _autoCreatingQueues;
        private ICreationApplication _creationApplication;
        private BriraLin.RvtWrapper.Core.Utilities.IFeetUtils _footUtils;
        private BriraLin.RvtWrapper.Core.Utilities.ISolidUtils _solidUtils;
        private readonly BriraLin.RAC.Core.Core.ComponentManager.IComponentGroupManager _componentGroupManager;
        private readonly IRevitModelManager _revitModelManager;
        private bool _canLayoutZhuanMo;
        private readonly List<string> _tbkItems;
        private string _zhuanMoWidth;
        private DelegateCommand<Window> _onOkCommand;
        private bool _isDuJiChecked;
        private bool _isTiaoJiChecked;
        private bool _isFaBanChecked;
        private bool _isAutoCreating;
        private bool _isHandedCreating;
        
        /// <summary>
        /// Computed once per auto creation run; retries within that run reuse the same queue.
        /// The parameter is not used.
        /// </summary>
        private IList<ElementId> AutoCreatingQueues(bool b)
        {
            if (_autoCreatingQueues == null)
            {
                // Keys each selected element by the id of the element found through its
                // RelatedPipelineID, or by its own id when it has none, and keeps only ShouFan
                // components. It groups them by key in ascending order, so key 7 comes before key
                // 12. For each master ShouFan in a group, it takes the first selected element
                // outside the group whose SencondItem is the master's opponent and whose round
                // equals the master's Fifth. If any master has no such partner, First throws.
                _autoCreatingQueues = DocumentHelper.getDocument(CreationApplication.ActiveDocument()).
                    Selection().
                    Elements.OfType<Element>().Select(p => new Tuple<int, Element>(p.GetModelInstance().RelatedPipelineID.HasValue ?
                    CreationApplication.ActiveDocument().GetElement(CreationApplication.ActiveDocument().GetElements(new ElementIdEqualsFilter(p.GetModelInstance().RelatedPipelineID.Value.Booster), true).ToList()).First().Id.IntegerValue : p.Id.IntegerValue, p)).
                    Where(p => p.Item2.GetModelInstance().DefineFrom is ModelDefine && Utiilty.IsShouFanComponent(p.Item2.GetModelInstance().DefineFrom as ModelDefine)).GroupBy(p => p.Item1).OrderBy(p => p.Key).Select(p => p.Where(q => Utiilty.IsMasterShouFanComponent(q.Item2.GetModelInstance().DefineFrom as ModelDefine)).Select(q => DocumentHelper.getDocument(CreationApplication.ActiveDocument()).Selection().Elements.OfType<Element>().Except(p.Select(q2 => q2.Item2)).First(q1 => q1.GetModelInstance().DefineFrom is ModelDefine && (q1.GetModelInstance().DefineFrom as ModelDefine).BIMComponentDefine.SencondItem == Utiilty.GetOpponentSencondItem((q.Item2.GetModelInstance().DefineFrom as ModelDefine)) && Utiilty.GetRoundFromModelDefine(q1.GetModelInstance().DefineFrom as ModelDefine) == (q.Item2.GetModelInstance().DefineFrom as ModelDefine).Fifth).Id)).SelectMany(p => p).ToList();
            }
            return _autoCreatingQueues;
        }
    }
}
