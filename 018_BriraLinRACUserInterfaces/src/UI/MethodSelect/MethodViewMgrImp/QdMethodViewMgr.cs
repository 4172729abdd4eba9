using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate;
using BriraLin.RAC.UserInterfaces.Helpers;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Interfaces;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.Qd;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.UserInterfaces.UI.MethodSelect.Interfaces;
using BriraLin.RAC.UserInterfaces.UI.MethodSelect.ViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodSelect.ViewModels.MethodDataService;

namespace BriraLin.RAC.UserInterfaces.UI.MethodSelect.MethodViewMgrImp
{
    /// <summary>
    /// 清单工法管理器
    /// </summary>
    public class QdMethodViewMgr : IMethodViewMgr
    {
        #region Field

        private IMethodTemplateManager _MethodTemplateManager;

        public IMethodTemplateManager MethodTemplateManager
        {
            set { _MethodTemplateManager = value; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public QdMethodViewMgr(IMethodTemplateManager methodTemplateManager)
        {
            MethodTemplateManager = methodTemplateManager;

        }

        public QdMethodViewMgr()
        {
        }
        #endregion

        #region Implementation of IMethodTemplateManager
        /// <summary>
        /// Same per-type layout as the quota manager: every bill-of-quantities template is paired
        /// with every component type. The QdMethodTemplateView constructor then indexes each
        /// template by that type, so a template without an entry for some type throws here.
        /// </summary>
        public Dictionary<String, List<IMethodTemplateView>> Analysis()
        {
            var methodViewDic = new Dictionary<string, List<IMethodTemplateView>>();
            var componentTypes = SubProjectModule.ComponentTypes;
            var qdMethodTemplates = _MethodTemplateManager.QdMethodTemplates;
            foreach (var componentType in componentTypes)
            {
                var methodTemplates =
                    qdMethodTemplates.Select(qd => new QdMethodTemplateView(qd, componentType));
                var methodViews = methodTemplates.Cast<IMethodTemplateView>().ToList();
                methodViewDic.Add(componentType.Key, methodViews);
            }
            return methodViewDic;
        }

        #endregion

        /// <summary>
        /// Mirrors the quota lookup for bill-of-quantities templates. It uses the UP flag and falls
        /// back to an empty string when nothing matches.
        /// </summary>
        public string GetDefaultComponentName(ComponentType componentType)
        {
            var subProjectInstance = SubProjectModule.CurProject.CurSubProjectInstance;
            var currentComponentTemplates = subProjectInstance.ComponentTemplates;
            var componentTemplate = currentComponentTemplates.FirstOrDefault(c => c.ComponentType == componentType.Key);
            if (componentTemplate == null)
            {
                return "";
            }
            var componentId = componentTemplate.Id;
            var qdMethodTemplates = _MethodTemplateManager.QdMethodTemplates;
            var componentIdQdMethodTemplates = qdMethodTemplates.Where(c => c.ComponentId == componentId);
            var setUpQdMethodTemplate = componentIdQdMethodTemplates.Where(m => m.UP).OrderByDescending(d => d.CreateDate).FirstOrDefault();
            if (setUpQdMethodTemplate != null)
            {
                return setUpQdMethodTemplate.Name;
            }
            return "";
        }

        /// <summary>
        /// Set-up, set-down and delete do nothing for bill-of-quantities templates.
        /// </summary>
        public void SetUp(MethodTemplateBase methodTemplateBase)
        {
        }

        public void SetDown(MethodTemplateBase methodTemplateBase)
        {
        }

        public void Delete(MethodTemplateBase methodTemplateBase)
        {
        }
    }
}
