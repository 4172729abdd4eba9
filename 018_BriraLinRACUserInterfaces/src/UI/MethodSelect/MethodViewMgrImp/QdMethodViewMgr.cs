/*
 * Supplies bill-of-quantities method-template views, exported through MEF as an IMethodViewMgr
 * with a new instance for each import. Setting the template manager also stores it in the static
 * QdMethodTemplateView.MethodTemplateManager, which views read while they are constructed. The
 * manager must therefore be set before Analysis or any view creation, and the last manager set is
 * the one all views share. Analysis fetches all bill templates once and groups views of them by
 * component type name, and GetDefaultComponentName picks the newest default template for a type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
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
    [Export(typeof(IMethodViewMgr))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class QdMethodViewMgr : IMethodViewMgr
    {
        #region Field

        private IMethodTemplateManager _MethodTemplateManager;

        public IMethodTemplateManager MethodTemplateManager
        {
            // The static copy is what QdMethodTemplateView's constructor uses to load bill items
            // and features, so views of templates with ids can only be built after this runs.
            set { _MethodTemplateManager = value; QdMethodTemplateView.MethodTemplateManager = value; }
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

        /// <summary>
        /// MEF uses this parameterless constructor, leaving both the field and the static view
        /// manager unset until the setter is called.
        /// </summary>
        public QdMethodViewMgr()
        {
        }
        #endregion

        #region Implementation of IMethodTemplateManager
        /// <summary>
        /// Same per-type layout as the quota manager: each component type (keyed by its class name) gets
        /// views of the bill-of-quantities templates kept for it. A duplicate name makes Dictionary.Add throw.
        /// </summary>
        public Dictionary<String, List<IMethodTemplateView>> Analysis()
        {
            var methodViewDic = new Dictionary<string, List<IMethodTemplateView>>();
            var componentTypes = SubProjectModule.ComponentTypes;
            // Fetched once and filtered per type inside the loop; a template whose ComponentName
            // matches no type's Name ends up in no list.
            var qdMethodTemplates = _MethodTemplateManager.GetAllQdMethodTemplates();
            foreach (var componentType in componentTypes)
            {
                var methodTemplates =
                    qdMethodTemplates.Where(qd => qd.ComponentName == componentType.Name).Select(qd => new QdMethodTemplateView(qd, componentType.TypeId));
                var methodViews = methodTemplates.Cast<IMethodTemplateView>().ToList();
                methodViewDic.Add(componentType.Name, methodViews);
            }
            return methodViewDic;
        }

        #endregion

        /// <summary>
        /// Mirrors the quota lookup for bill-of-quantities templates: the newest default template of
        /// the type, when the project has components of it; an empty string when nothing matches.
        /// </summary>
        public string GetDefaultComponentName(ComponentType componentType)
        {
            var subProjectInstance = SubProjectModule.CurProject.CurSubProjectInstance;
            var currentComponentTemplates = subProjectInstance.ComponentTemplates;
            // Matching here is on TypeId against the passed ComponentType; a sub-project with no
            // such component gets an empty string without querying the manager.
            var componentTemplate = currentComponentTemplates.FirstOrDefault(c => c.TypeId == componentType);
            if (componentTemplate == null)
            {
                return "";
            }
            var componentId = componentTemplate.Id;
            // Templates come from the manager by component type rather than by the component's Id.
            var qdMethodTemplates = _MethodTemplateManager.GetQdMethodTemplate(componentType);
            var componentIdQdMethodTemplates = qdMethodTemplates;
            var setUpQdMethodTemplate = componentIdQdMethodTemplates.Where(m => m.IsDefault).OrderByDescending(d => d.CreatedDate).FirstOrDefault();
            if (setUpQdMethodTemplate != null)
            {
                return setUpQdMethodTemplate.Name;
            }
            return "";
        }

        public void SetUp(MethodTemplateBase methodTemplateBase)
        {
        }

        public void SetDown(MethodTemplateBase methodTemplateBase)
        {
        }

        public void Delete(MethodTemplateBase methodTemplateBase)
        {
        }

        /// <summary>
        /// The view of an empty bill method of no component type.
        /// </summary>
        public IMethodTemplateView CreateCommonMethodViewModel()
        {
            // With an empty Ids list the view's constructor makes no manager calls, so this works
            // even before a manager is set.
            return new QdMethodTemplateView(new QdMethodTemplate { Name = string.Empty, Ids = new List<int>() }, ComponentType.Null);
        }
    }
}
