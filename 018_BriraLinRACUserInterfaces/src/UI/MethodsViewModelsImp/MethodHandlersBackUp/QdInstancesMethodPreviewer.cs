/*
 * Previews and confirms quantity rule method data for model instances. The load methods cache
 * methodDatas through MethodSaveFacade, and the view methods read that cache back. The confirm
 * methods check database update permission, then run the data through show or merge type, Tzkk
 * Lxid and count corrections before saving. The same-type confirm first replaces items against the
 * instance's original items and saves to the database path of an instance of the same type. The
 * all-type confirm uses the data unchanged and saves to the current model path.
 */
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork.Method.MethodItem;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Interfaces;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodHandlersBackUp
{
    public partial class QdInstancesMethodPreviewer : IMethodPreviewer
    {
        /// <summary>
        /// Created with the previewer and exposed read-only through RevitModelManager.
        /// </summary>
        private IRevitModelManager revitModelManager = new RevitModelManager();

        /// <summary>
        /// Source data for the load and confirm methods, each of which returns early while it is
        /// null or empty.
        /// </summary>
        private List<MethodDataBase> methodDatas;

        /// <summary>
        /// Result of the last confirm, rebuilt step by step and then saved.
        /// </summary>
        private List<MethodDataBase> confirmedMethodDatas;

        //构件实例
        private List<ModelInstance> modelInstances;

        public IRevitModelManager RevitModelManager
        {
            get { return revitModelManager; }
        }

        /// <summary>
        /// Starts as AllModelInstances, so CurrentMethodManager uses the project-wide sources until
        /// the mode changes.
        /// </summary>
        private ModelInstancesHandleMode handleMode = ModelInstancesHandleMode.AllModelInstances;

        public IMethodManager CurrentMethodManager
        {
            get
            {
                if (handleMode == ModelInstancesHandleMode.AllModelInstances)
                    return new CrdMethodManager(CrdItemDataIO.UM_QD_ProjectItem_R(),
                        CrdItemDataIO.QD_ProjectItem_R(UM_QD_ProjectItem_R));
                return new CrdMethodManager(CrdItemDataIO.UM_QD_ProjectItemSelf_R(),
                    CrdItemDataIO.QD_ProjectItemSelf_R(UM_QD_ProjectItemSelf_R));
            }
        }

        public void LoadSameTypeMethodDatas()
        {
            // The cache provider is cleared before the empty check, so empty data still clears it
            // without creating a new cache entry.
            MethodSaveFacade.SacheProvider.Clear();
            if (methodDatas == null || methodDatas.Count <= 0) return;
            MethodSaveFacade.SacheIdentify =
                MethodSaveFacade.CreateDevMethodDataListCache(methodDatas);
        }

        public List<MethodDataBase> LoadSameTypeMethodViewDatas()
        {
            // The as cast gives null when the cached value is not a List<MethodDataBase>. A null
            // SacheIdentify throws on access.
            return MethodSaveFacade.SacheIdentify.CacheValue as List<MethodDataBase>;
        }

        public void ConfirmSameTypeMode()
        {
            if (methodDatas == null || methodDatas.Count <= 0) return;
            // When the attached database refuses updates, the method throws with the status data,
            // and nothing has been changed at that point.
            var dbAttachStatus = GetDbAttachStatusByRevitModelAsyn();
            var permission = dbAttachStatus.Data.GetDbUpdatePermission();
            if (!permission)
            {
                throw new InvalidModelPermissionOpertaionException(dbAttachStatus.Data);
            }
            // Replaces the edited items against MethodSaveFacade.OriginMethodItemBaseForInstance
            // before any other correction. The instance lookup below then throws on index 0 if no
            // instance matches the first item's Lbbm.
            confirmedMethodDatas = BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodHandlersBackUp.CheckMethodItemCoreBackUp.ReplaceMethodItemBase(methodDatas.Select(m => m.MethodItem).ToList(),
  MethodSaveFacade.OriginMethodItemBaseForInstance);
        
            //别的构件的显示类型或合并类型
            var allTypeInstance = ComponentMethodUtil.SearchAllInstanceByType(methodDatas[0].Lbbm);
            //当前库（2016/04/04确定是施工库下的）
            var sldb = allTypeInstance[0].DbPath;
            //注意哪个逻辑先后顺序
            confirmedMethodDatas = Util.UpdateshowOrMergeTypeByInstance(confirmedMethodDatas, allTypeInstance);
  
            // Each step takes the previous result, in a fixed order. The Tzkk Lxid correction uses
            // IsInTzkk and the first item's project item type, then balance counts and range
            // counts are updated.
            confirmedMethodDatas = Util.CorrectCrdListTzkk_Lxid(confirmedMethodDatas, IsInTzkk(), methodDatas[0].ProjectItemType.Id);
            confirmedMethodDatas = CrdUtil.UpdateCrdBalanceCount(confirmedMethodDatas);
            confirmedMethodDatas = CrdUtil.UpdateCrdCrfRangeCounts(confirmedMethodDatas);
            // Saves to the DbPath of the first same-type instance and keeps the returned list in
            // the controller's operation info.
            MethodHandlersController.MethodsOperateInfo.List_MethodDataWf =
                IoUtil.SaveToDb(confirmedMethodDatas, sldb);
        }

        public void LoadAllMethodDatas()
        {
            MethodSaveFacade.SacheProvider.Clear();
            if (methodDatas == null || methodDatas.Count <= 0) return;
            MethodSaveFacade.SacheIdentify =
                MethodSaveFacade.CreateDevMethodDataListCache(methodDatas);
        }

        public List<MethodDataBase> LoadAllMethodViewDatas()
        {
            return MethodSaveFacade.SacheIdentify.CacheValue as List<MethodDataBase>;
        }

        public void ConfirmAllTypeMode()
        {
            if (methodDatas == null || methodDatas.Count <= 0) return;
            var dbAttachStatus = GetDbAttachStatusByRevitModelAsyn();
            var permission = dbAttachStatus.Data.GetDbUpdatePermission();
            if (!permission)
            {
                throw new InvalidModelPermissionOpertaionException(dbAttachStatus.Data);
            }
            // Unlike ConfirmSameTypeMode, no item replacement runs, and the instances found are
            // used only for the show or merge update.
            var showOrMerges = ComponentMethodUtil.SearchAllInstanceByType(methodDatas[0].Lbbm);
            //注意哪个逻辑先后顺序
            confirmedMethodDatas = methodDatas;
            confirmedMethodDatas = Util.UpdateshowOrMergeTypeByInstance(confirmedMethodDatas, showOrMerges);
            confirmedMethodDatas = Util.CorrectCrdListTzkk_Lxid(confirmedMethodDatas, IsInTzkk(), methodDatas[0].ProjectItemType.Id);
            confirmedMethodDatas = CrdUtil.UpdateCrdBalanceCount(confirmedMethodDatas);
            confirmedMethodDatas = CrdUtil.UpdateCrdCrfRangeCounts(confirmedMethodDatas);
            // Saves to Settings.YsCurrentMp_PathModel instead of an instance's database path.
            MethodHandlersController.MethodsOperateInfo.List_MethodDataWf =
                IoUtil.SaveToDb(confirmedMethodDatas, Settings.YsCurrentMp_PathModel);
        }

        public QdInstancesMethodPreviewer(List<ModelInstance> instances)
        {
            // Keeps the caller's list by reference.
            modelInstances = instances;
        }
    }
}
