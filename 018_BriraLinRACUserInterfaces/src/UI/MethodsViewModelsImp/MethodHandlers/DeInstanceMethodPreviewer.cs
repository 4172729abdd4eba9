/*
 * Previews method data for one ModelInstance in the Revit model in two modes, same-type and
 * all-type. Each Load method fills a list field created in the constructor, then PreviewMethodData
 * sends it to the Revit model manager; the matching ViewDatas method returns that same list
 * object. All-type loading first creates and commits sub spans, and ConfirmAllTypeMode builds the
 * stage-install sub spans, while the same-type confirmation does nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Defines;
using BriraLin.RAC.Core.DB.Component.Instances;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodData;

using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Interfaces;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.MethodHandlers
{
    public partial class DeInstanceMethodPreviewer : IMethodPreviewer
    {
        #region 成员变量

        private IRevitModelManager _revitModelManager;

        private readonly List<MethodDataBase> _sameTypeMethodDataBases;

        private readonly List<MethodDataBase> _allMethodDataBases;

        private readonly ModelInstance _modelInstance;

        #endregion

        #region 属性

        public IRevitModelManager RevitModelManager
        {
            get { return _revitModelManager; }
        }
        public IMethodManager CurrentMethodManager
        {
            get { return null; }
        }
        #endregion

        #region 构造

        public DeInstanceMethodPreviewer(ModelInstance modelInstance)
        {
            _modelInstance = modelInstance;

            _sameTypeMethodDataBases = new List<MethodDataBase>();

            _allMethodDataBases = new List<MethodDataBase>();
        }

        #endregion
        #region 同类型方法处理
        public void LoadSameTypeMethodDatas()
        {
            // Same-type order is check, scheduling, stage install; all-type order differs, which
            // changes item order in the lists.
            BuildCheckMethodDatas(_modelInstance, _sameTypeMethodDataBases);
            BuildSchedulingMethodDatas(_modelInstance, _sameTypeMethodDataBases);
            BuildStageInstallMethodDatas(this, _modelInstance, _sameTypeMethodDataBases);
            PreviewMethodData(_sameTypeMethodDataBases);
        }

        public List<MethodDataBase> LoadSameTypeMethodViewDatas()
        {
            return _sameTypeMethodDataBases;
        }

        /// <summary>
        /// Intentionally empty: same-type mode needs no confirmation step.
        /// </summary>
        public void ConfirmSameTypeMode()
        {
            
        }
        #endregion

        #region 所有类型方法处理

        public void LoadAllMethodDatas()
        {
            // The sub-span transaction is committed before any method data are built, so the
            // builders run after the new sub spans exist.
            var modiTrans = BuildTransaction();
            SubSpanHelper.CreateNewSubSpansFromCurComp(_modelInstance, modiTrans);
            modiTrans.Commit();
            BuildAllSchedulingMethodDatas(_modelInstance, _allMethodDataBases);
            BuildAllStageInstallMethodDatas(this, _modelInstance, _allMethodDataBases);
            BuildAllCheckMethodDatas(_modelInstance, _allMethodDataBases);
            PreviewMethodData(_allMethodDataBases);

        }

        public List<MethodDataBase> LoadAllMethodViewDatas()
        {
            return _allMethodDataBases;
        }

        public void ConfirmAllTypeMode()
        {
            BuildAllStageinstallSubspan(this,_modelInstance);
        }

        #endregion

        #region 私有辅助方法

        /// <summary>
        /// Keeps the items that MethodDataDePreview accepts through CanExecMethod, then splits them
        /// between two Revit previews. For example, with [A of an OutChildDataTypes type, B of
        /// QdDeData, C other], A goes to PreviewQdDeInRevitModel and C to PreviewDeInRevitModel,
        /// and B is dropped.
        /// </summary>
        private void PreviewMethodData(List<MethodDataBase> methodDatas)
        {
            var deMethodDatas =
                methodDatas.Select(
                    m => new DbExecObject<MethodDataBase, MethodDataDePreview>(m, MethodDataDePreview.GetInstance()))
                    .Where(m => m.Method.CanExecMethod(m.Param)).Select(m => m.Method).ToList();
            var deOutDatas = deMethodDatas.Where(m => BuildingMethodDataManager.OutChildDataTypes.Contains(m.DataType)).ToList();
            if (deOutDatas.Any())
            {
                // QdDeData items are removed only when out-child data exist; otherwise they stay
                // in the De preview.
                deMethodDatas.RemoveAll(m => deOutDatas.Contains(m) || m.DataType == BuildingDataType.QdDeData);
                _revitModelManager.PreviewQdDeInRevitModel(deOutDatas);
            }
            _revitModelManager.PreviewDeInRevitModel(deMethodDatas);
        }
        #endregion
    }
}
