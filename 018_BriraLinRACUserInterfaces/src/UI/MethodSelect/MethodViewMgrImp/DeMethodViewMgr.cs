/*
 * Builds and drives the quota method-template views for a method-selection screen. Analysis pairs
 * every quota template from the injected template manager with each component type of
 * SubProjectModule, keyed by the type's Key. GetDefaultComponentName reads the current
 * sub-project's component templates to pick the newest template marked Up for a type. SetUp,
 * SetDown and Delete obtain a template's view from DeMethodTemplateView.PairView and hand it to
 * the matching callback when one is set. The manager must be supplied, through the constructor or
 * the setter, before Analysis or GetDefaultComponentName runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate.De;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.UI.MethodSelect.Interfaces;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.UserInterfaces.UI.MethodSelect.ViewModels;
using BriraLin.RAC.Core.DB.MethodOfWork.MethodTemplate;
using System.Windows.Controls;
using Microsoft.Practices.Prism.ViewModel;
using C1.WPF.FlexGrid;
using System.Windows.Input;
using BriraLin.RAC.UserInterfaces.UI.MethodSelect.ViewModels.MethodDataService;
using BriraLin.RAC.UserInterfaces.Helpers;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp.Interfaces;
using BriraLin.RAC.UserInterfaces.UI.MethodsViewModelsImp;


namespace BriraLin.RAC.UserInterfaces.UI.MethodSelect.MethodViewMgrImp
{
    /// <summary>
    /// 定额工法管理器
    /// </summary>
    public class DeMethodViewMgr : IMethodViewMgr
    {
        #region Field

        /// <summary>
        /// Read by Analysis and GetDefaultComponentName; it stays null after the parameterless
        /// constructor until the setter is used.
        /// </summary>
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
        public DeMethodViewMgr(IMethodTemplateManager methodTemplateManager)
        {
            MethodTemplateManager = methodTemplateManager;
        }

        public DeMethodViewMgr()
        {
        }
        #endregion

        #region Implementation of IMethodTemplateManager
        public Dictionary<String, List<IMethodTemplateView>> Analysis()
        {
            var methodViewDic = new Dictionary<string, List<IMethodTemplateView>>();
            var componentTypes = SubProjectModule.ComponentTypes;
            // Templates are not filtered by type: with 4 quota templates and 3 component types the
            // result holds 3 lists of 4 fresh views each, every view tied to its own component
            // type.
            foreach (var componentType in componentTypes)
            {
                var methodViews = (from deMethodTemplate in _MethodTemplateManager.DeMethodTemplates select new DeMethodTemplateView(deMethodTemplate, componentType)).
                    Cast<IMethodTemplateView>().ToList();
                // Dictionary.Add throws ArgumentException if two component types share a Key.
                methodViewDic.Add(componentType.Key, methodViews);
            }
            return methodViewDic;
        }

        #endregion

        public string GetDefaultComponentName(ComponentType componentType)
        {
            var subProjectInstance = SubProjectModule.CurProject.CurSubProjectInstance;
            var currentComponentTemplates = subProjectInstance.ComponentTemplates;
            // Only the first component template of the matching type counts; with none in the
            // current sub-project the type has no default and the manager is never queried.
            var componentTemplate = currentComponentTemplates.FirstOrDefault(c => c.ComponentType == componentType.Key);
            if (componentTemplate == null)
            {
                return "";
            }
            var componentId = componentTemplate.Id;
            var deMethodTemplates = _MethodTemplateManager.DeMethodTemplates;
            // Candidates are the quota templates attached to that component's Id.
            var componentIdDeMethodTemplates = deMethodTemplates.Where(c => c.ComponentId == componentId);
            // Among those marked Up the latest CreateDate wins: of two Up templates the newer
            // one's Name is returned, and none marked Up yields an empty string.
            var setUpDeMethodTemplate = componentIdDeMethodTemplates.Where(m => m.Up).OrderByDescending(d => d.CreateDate).FirstOrDefault();
            if (setUpDeMethodTemplate != null)
            {
                return setUpDeMethodTemplate.Name;
            }
            return "";
        }

        public void SetUp(MethodTemplateBase methodTemplateBase)
        {
            var deMethodTemplateView = DeMethodTemplateView.PairView(methodTemplateBase as DeMethodTemplate);
            // With no SetUpCallback set on the view the call does nothing; SetDown and Delete
            // follow the same rule with their own callbacks.
            if (deMethodTemplateView.SetUpCallback != null)
            {
                deMethodTemplateView.SetUpCallback(deMethodTemplateView);
            }
        }

        public void SetDown(MethodTemplateBase methodTemplateBase)
        {
            var deMethodTemplateView = DeMethodTemplateView.PairView(methodTemplateBase as DeMethodTemplate);
            if (deMethodTemplateView.SetDownCallback != null)
            {
                deMethodTemplateView.SetDownCallback(deMethodTemplateView);
            }
        }

        public void Delete(MethodTemplateBase methodTemplateBase)
        {
            // A null template returns at once, before PairView is called.
            if (methodTemplateBase == null)
            {
                return;
            }
            var deMethodTemplateView = DeMethodTemplateView.PairView(methodTemplateBase as DeMethodTemplate);
            if (deMethodTemplateView.DeleteCallback != null)
            {
                deMethodTemplateView.DeleteCallback(deMethodTemplateView);
            }
        }
    }
}
