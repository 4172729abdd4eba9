/*
 * Serves method data for a single ModelInstance and its sxlx string: it lazily loads Qd and De
 * output info lists, builds scheduling and check method data, and saves edited data back.
 * ComponentType and ComponentDefine are read from the instance and give null when there is no
 * instance, but the load and save methods dereference ModelInstance directly. Both save paths pass
 * their gates first, then open one transaction from BuildTransaction, hand it to the schedule and
 * check handlers, and commit it once through BuildingTransactionContainer. The cached lists are
 * filled on first use and kept for the handler's lifetime.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData;
using BriraLin.RAC.Core.DB.Component.Defines;

using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Interfaces;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.DB.MethodOfWork;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;


namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodHandlers
{
    public partial class DeInstanceMethodHandler : MethodHandlerBase, IMethodHandler
    {
        private readonly string _sxlx;
        /// <summary>
        /// Caches filled on first call of the matching Load method; nothing in this class resets
        /// them.
        /// </summary>
        private List<OutputInfo> _qdOutputInfos;
        private List<OutputInfo> _allQdOutputInfos;
        private List<OutputInfo> _deOutputInfos;
        private List<OutputInfo> _allDeOutputInfos;
        private readonly ModelInstance _modelInstance;

        public ModelInstance ModelInstance
        {
            get { return _modelInstance; }
        }

        public DeInstanceMethodHandler(ModelInstance modelInstance, string sxlx)
        {
            _modelInstance = modelInstance;
            _sxlx = sxlx;
        }

        public override ComponentType ComponentType
        {
            get
            {
                if (ModelInstance != null)
                {
                    return ModelInstance.Type;
                }
                return null;
            }
        }

        public override string Sxlx
        {
            get
            {
                return _sxlx;
            }
        }

        public override ComponentDefine ComponentDefine
        {
            get
            {
                if (ModelInstance != null)
                {
                    return ModelInstance.GetComponentDefine();
                }
                return null;
            }
        }

        public override IMethodManager CurrentMethodManager
        {
            // Always null for this handler.
            get { return null; }
        }

        public List<OutputInfo> LoadQdOutputInfos()
        {
            // The ??-assignment loads only once, but a null result from the loader is not cached,
            // so the next call loads again.
            return _qdOutputInfos ?? (_qdOutputInfos = LoadQdOutputInfos(ModelInstance));
        }

        public List<OutputInfo> LoadAllQdOutputInfos()
        {
            // The one-element set is built on every call, even when the cached list is used.
            var qdSet = new List<ModelInstance> { ModelInstance };
            if (_allQdOutputInfos == null)
            {
                _allQdOutputInfos = LoadAllQdOutputInfos(qdSet);
            }
            // Returns a new list with the cached items, so adding or removing items does not
            // change the cache, though the OutputInfo objects themselves are shared.
            var temp = new List<OutputInfo>();
            temp.AddRange(_allQdOutputInfos);
            return temp;
        }

        public List<OutputInfo> LoadDeOutputInfos()
        {
            return _deOutputInfos ?? (_deOutputInfos = LoadDeOutputInfos(ModelInstance));
        }

        public List<OutputInfo> LoadAllDeOutputInfos()
        {
            var deSet = new List<ModelInstance> { ModelInstance };
            // Unlike LoadAllQdOutputInfos, this returns the cached list object itself, so changes
            // a caller makes show up in later calls.
            return _allDeOutputInfos ?? (_allDeOutputInfos = LoadAllDeOutputInfos(deSet));
        }

        #region IMethodHandler接口
        public List<MethodDataBase> LoadMethodDatas()
        {
            var methodDatas = new List<MethodDataBase>();
            var cd = ModelInstance.GetComponentDefine();
            var isCd = cd != null;
            // A Dyncbom template yields an empty list with no scheduling or check data; otherwise
            // scheduling data come first in the list, then check data.
            if (isCd && cd.TemplateType == TemplateType.Dyncbom)
                return methodDatas;
            BuildSchedulingMethodDatas(ModelInstance, methodDatas);
            BuildCheckMethodDatas(ModelInstance, methodDatas);
            return methodDatas;
        }

        public void SaveMethodDatas(List<MethodDataBase> methodDatas)
        {
            // Gates run in this order, and the first three end the save before any transaction
            // exists: a Grzj of YiWei returns with no message.
            if (ModelInstance.Grzj == BuildingComponentsTree.YiWei)
                return;

            if (!SchedulingManagerHelper.CheckCanModiSchedulingData(ModelInstance))
            {
                Error.ShowErrorMessageBox(Prompt.GetInstance().GetPrompt("DeTip23"));
                return;
            }

            // Only when unrun check data are present is the user asked; answering no cancels the
            // whole save.
            if (CheckManagerHelper.CheckUnRunCheckDatas(methodDatas))
            {
                if (!GetYesOrNoFromUser(Prompt.GetInstance().GetPrompt("DeTip26")))
                    return;
            }

            #region 保存数据

            var modiTrans = BuildTransaction();

            // Only the first scheduling item is saved; any further ones are ignored.
            var scheduleData = methodDatas.FirstOrDefault(m => m.DataType == BuildingDataType.SchedulingData);
            if (scheduleData != null)
            {
                var scheMethodHandler = new DeInstanceScheduleMethodHandler(ModelInstance, RevitModelManager, Sxlx);
                scheMethodHandler.SaveScheduleMethodData(scheduleData as ScheduleMethodData, modiTrans);
            }


            // Items whose DataType is not in CheckMethodDataTypes and is not scheduling data are
            // not saved.
            var checkMethodDatas = methodDatas.Where(m => BuildingCheckMethodDataManager.CheckMethodDataTypes.Contains(m.DataType)).ToList();
            if (checkMethodDatas.Any())
            {
                var checkMethodHandler = new CheckMethodHandler(ModelInstance, RevitModelManager, Sxlx);
                checkMethodHandler.SaveCheckMethodDatas(checkMethodDatas, modiTrans);
            }

            // One commit covers both the schedule and the check writes made on modiTrans.
            BuildingTransactionContainer.CommitDbTransaction(modiTrans);

            #endregion

        }

        /// <summary>
        /// Template-based save: validation happens once in CheckCanSaveMethodDatas, so the schedule
        /// is saved with the WithoutCheck variant, and no check data are saved on this path.
        /// </summary>
        public void SaveMethodDatas(IMethodTemplateManager me, MethodTemplateBase mt)
        {
            if (!CheckCanSaveMethodDatas(ModelInstance, me.GetMethodDatas()))
            {
                return;
            }

            var modiTrans = BuildTransaction();

            var scheduleData = me.GetSchedulingMethodData();
            if (scheduleData != null)
            {
                var scheMethodHandler = new DeInstanceScheduleMethodHandler(ModelInstance, RevitModelManager, Sxlx);
                scheMethodHandler.SaveScheduleMethodDataWithoutCheck(scheduleData, modiTrans);
            }

            // Commits even when there was no scheduling data to save.
            BuildingTransactionContainer.CommitDbTransaction(modiTrans);
        }
        #endregion
    }
}
