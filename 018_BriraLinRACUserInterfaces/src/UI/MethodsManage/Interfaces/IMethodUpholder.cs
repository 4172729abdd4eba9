/*
 * Holds what the method management views share: the Revit model, the template manager, the method,
 * the current component type and parameter list, and the methods and params view models handed in
 * through SetMethods and SetParams. Model and parameter templates load and save per component type
 * and name. It also covers export; import of one node, of all, or of all after clearing; Reset;
 * and SaveQdToDe. It reports the active Qd and De names and hands out the chapter and methods
 * windows of each.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using BriraLin.RAC.Core.Core.MethodOfWorkManager;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.Core.Core.RevitModel;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.ChildViews;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.CommonViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.MethodViewModels;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.Interfaces
{
    /// <summary>
    /// 工法管理：公共数据操作器
    /// </summary>
    public interface IMethodUpholder
    {
        IRevitModel RevitModel { get; }

        IMethodTemplateManager MethodTemplateManager { get; }

        /// <summary>
        /// The method managed (a work-quantity method is managed through its calculation method).
        /// </summary>
        Method Method { get; }

        /// <summary>
        /// The component type whose methods are managed.
        /// </summary>
        ComponentType ComponentType { get; set; }

        IList<TemplateBase> AllParams { get; set; }

        IMethodManageParent MethodManageParent { get; }

        /// <summary>
        /// The methods and params lists the manager edits, handed to the upholder.
        /// </summary>
        void SetMethods(TemplateMethodsViewModel methods);

        void SetParams(TemplateParamsViewModel parameters);

        ObservableCollection<SelectableTreeNode> GetComponentTreeNodes();

        /// <summary>
        /// Loads return an ObservableCollection, so a bound view sees later adds and removals,
        /// while the matching saves accept any IList.
        /// </summary>
        ObservableCollection<TemplateBase> LoadModelTemplateMethods(ComponentType type, string name);
        
        void SaveModelTemplateMethods(ComponentType type, string name, IList<TemplateBase> methods);

        ObservableCollection<TemplateBase> LoadParamTemplateMethods(ComponentType type, string name);

        void SaveParamTemplateMethods(ComponentType type, string name, IList<TemplateBase> methods);

        void Export();
        
        void ImportCurrent(ComponentItemNode node);

        void ImportAll();

        void ImportAllAfterClear();

        void Reset();

        void SaveQdToDe();

        string GetActiveQdName();
        string GetActiveDeName();

        /// <summary>
        /// There is one getter per window kind: chapters and methods, each for Qd and for De.
        /// </summary>
        QdChaptersWindow GetQdChaptersWindow();

        QdMethodsWindow GetQdMethodsWindow();

        DeChaptersWindow GetDeChaptersWindow();

        DeMethodsWindow GetDeMethodsWindow();
    }
}
