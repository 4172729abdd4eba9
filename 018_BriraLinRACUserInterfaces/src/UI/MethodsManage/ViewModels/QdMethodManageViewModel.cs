/*
 * A concrete method manager, exported through MEF as a non-shared part so that each import gets
 * its own instance, with QdViewModel injected. When a component becomes current, the method editor
 * is filled with every construct method from the engine, each wrapped as a TemplateMethod bound to
 * that component. The import commands first write the editors into the current component, may
 * merge them into every Model component that has a method setting, and then reload the editors.
 * Export writes method codes and exported entries to a .qdpz file. SaveQdToDe pushes the editors
 * into the component and marks its root node modified.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.CommonViewModels;
using System.ComponentModel.Composition;
using System.Windows;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.Core.DB.Component;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.Interfaces;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.MethodViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.QdDeViewModel;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Practices.ServiceLocation;
namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.ViewModels
{
    /// <summary>
    /// 方法管理的ViewModel
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class QdMethodManageViewModel : MethodManageViewModelBase
    {
        #region "方法管理"

        /// <summary>
        /// 是否中模
        /// </summary>
        protected override void OnChangeToModel(ComponentItemNode node)
        {
            // A root component (no parent) gets no methods listed. The file-wall flag changes only
            // when QdViewModel was imported and a grandparent exists; it is true only when that
            // grandparent's code is "FIL". Otherwise the earlier value stays.
            if (node.Data.Parent == null)
                return;
            if (QdViewModel != null)
            {
                if (node.Data.Parent.Parent != null)
                {
                    this.TemplateMethodsViewModel.IsFileWallVisible = node.Data.Parent.Parent.Code == "FIL";
                }
            }
            this.TemplateMethodsViewModel.AddRange(CodeBasedEngineFacade.GetAllConstructMethods(), (s) =>
                {
                    return new TemplateMethod(s, node.Data);
                });
        }

        /// <summary>
        /// 不是中模
        /// </summary>
        protected override void OnChangeToParam(ComponentItemNode node)
        {
            // Same steps as OnChangeToModel: parameter components get the identical full method
            // list and the same file-wall rule.
            if (node.Data.Parent == null)
                return;
            if (QdViewModel != null)
            {
                if (node.Data.Parent.Parent != null)
                {
                    this.TemplateMethodsViewModel.IsFileWallVisible = node.Data.Parent.Parent.Code == "FIL";
                }
            }
            this.TemplateMethodsViewModel.AddRange(CodeBasedEngineFacade.GetAllConstructMethods(), (s) =>
                {
                    return new TemplateMethod(s, node.Data);
                });
        }

        /// <summary>
        /// Writes both editors into the component being left. Unlike OnParamComponentNodeLeave,
        /// this calls SetRootMethodSetting inside the SetMethodSetting callback instead of after
        /// it.
        /// </summary>
        protected override void OnModelComponentNodeLeave(ComponentItemNode node)
        {
            if (node.Data.Parent != null)
            {
                ComponentExtension.SetMethodSetting(node.Data, s =>
                {
                    TemplateMethodsViewModel.Save(s);
                    TemplateParamsViewModel.Save(s);
                    var qdViewModel = QdViewModel;
                    if (qdViewModel != null)
                            QdViewModel.SetRootMethodSetting(node.Data);
                });
            }
        }

        protected override void OnModelComponentNodeIn(ComponentItemNode node)
        {
            if (node.Data.Parent != null)
            {
                var methodSetting = node.Data.GetMethodSetting();
                TemplateMethodsViewModel.Load(methodSetting);
                TemplateParamsViewModel.Load(methodSetting);
            }

        }

        protected override void OnParamComponentNodeLeave(ComponentItemNode node)
        {
            if (node.Data.Parent != null)
            {
                ComponentExtension.SetMethodSetting(node.Data, s =>
                {
                    TemplateMethodsViewModel.Save(s);
                    TemplateParamsViewModel.Save(s);
                });
                var qdViewModel = QdViewModel;
                if (qdViewModel != null)
                        QdViewModel.SetRootMethodSetting(node.Data);
            }
        }

        protected override void OnParamComponentNodeIn(ComponentItemNode node)
        {
            // Checks Data rather than Parent, unlike the model variant, so a parameter root
            // component is loaded too.
            if (node.Data != null)
            {
                var methodSetting = node.Data.GetMethodSetting();
                TemplateMethodsViewModel.Load(methodSetting);
                TemplateParamsViewModel.Load(methodSetting);
            }
        }

        protected override void Clear()
        {
            // UpholderChange is set on QdViewModel every time the editors are cleared, which
            // happens on every component change.
            if (QdViewModel != null)
                QdViewModel.UpholderChange = true;
            this.TemplateParamsViewModel.Clear();
            this.TemplateMethodsViewModel.Clear();
        }

        protected override void SetDefaultCommandExecute(bool? isDefault)
        {

            // Passes every listed method and the selected one; the selected method becomes the
            // sole default.
            base.DefaultExecute(this.TemplateMethodsViewModel.AllMethods.ToList<TemplateBase>(), this.TemplateMethodsViewModel.SelectedMethod, isDefault);
        }

        #endregion


        /// <summary>
        /// The order matters. The tree selection is synced to the current component, the editors
        /// are written into it and saved, QdViewModel is flagged with NotifyChange, and the editors
        /// are reloaded from what was just stored.
        /// </summary>
        protected override void ImportCurrentNodeCommandExecute()
        {
            ComponentNodes.SetSelectedComponent(ComponentNode.Data);
            base.ReSaveCurrentNode();
            QdViewModel.NotifyChange = true;
            base.ReloadCurrentNode();
        }

        protected override void ImportAllNodesCommandExecute()
        {
            // Saves the current component first. The editors are then merged into every Model
            // component visited by EachDescendant that already has a method setting; components
            // without one are skipped. The final reload picks up anything the merge changed on the
            // current component.
            base.ReSaveCurrentNode();
            CodeBasedEngineFacade.GetModelRootComponents().EachDescendant(x =>
            {
                if (x.HasMethodSetting() && x.ComponentType == ComponentType.Model)
                {
                    x.SetMethodSetting(s =>
                    {
                        s.MergeAddFrom(TemplateMethodsViewModel, TemplateParamsViewModel);
                    });
                }

            });

            base.ReloadCurrentNode();
        }

        protected override void ClearAndImportAllNodesCommandExecute()
        {
            // Same walk as ImportAllNodesCommandExecute, except that each matching component uses
            // MergeRemoveFrom instead of MergeAddFrom.
            base.ReSaveCurrentNode();
            CodeBasedEngineFacade.GetModelRootComponents().EachDescendant(x =>
            {
                if (x.HasMethodSetting() && x.ComponentType == ComponentType.Model)
                {
                    x.SetMethodSetting(s =>
                    {
                        s.MergeRemoveFrom(TemplateMethodsViewModel, TemplateParamsViewModel);
                    });
                }

            });

            base.ReloadCurrentNode();
        }

        /// <summary>
        /// 导出
        /// </summary>
        protected override void ExportCommandExecute()
        {

            // The default file name is the current component's name plus ".qdpz". Cancelling the
            // dialog exports nothing.
            System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog();
            sfd.FileName = this.ComponentNode.Data.Name + ".qdpz";//默认文件名
            sfd.Filter = "配置档案(*.qdpz)|*.qdpz";

            if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                var exportModels = new List<MethodParamModel>();
                // Each listed method adds one entry whose Name is its full code, not split on '_',
                // and whose Type is MethodParamModel.Method.
                foreach (var item in TemplateMethodsViewModel.AllMethods)
                {
                    exportModels.Add(
                        new MethodParamModel
                        {
                            Name = item.Code,
                            Type = MethodParamModel.Method
                        });
                }
                // The method editor is saved into a fresh ConstructMethod that is not kept.
                // Export's results are appended after the method entries, so the file lists the
                // methods first.
                TemplateMethodsViewModel.Save(new ConstructMethod());
                foreach (var item in TemplateMethodsViewModel.Export())
                {
                    exportModels.Add(item);
                }

                // The serializer is resolved from IoC when the export runs, and the success
                // message appears once Serialize returns.
                IoC.Resolve<ISerializer>().Serialize(exportModels, sfd.FileName);
                System.Windows.Forms.MessageBox.Show("导出成功");
            }

        }

        ICommand saveQdToDeCommand;

        public ICommand SaveQdToDeCommand
        {
            get { return saveQdToDeCommand; }
            private set
            {
                saveQdToDeCommand = value;
                RaisePropertyChanged(() => SaveQdToDeCommand);
            }
        }

        /// <summary>
        /// Stores both editors into the current component. Inside the same SetMethodSetting
        /// callback, it hands the component to AbstractServices.SetRootMethodSetting and marks the
        /// root of its abstract component tree modified.
        /// </summary>
        private void SaveQdToDeCommandExecute()
        {
            ComponentNode.Data.SetMethodSetting(s =>
            {
                TemplateMethodsViewModel.Save(s);
                TemplateParamsViewModel.Save(s);
                ((UIFacade)UIFacade.Instance).AbstractServices.SetRootMethodSetting(ComponentNode.Data);
                //根构件标记为已修改
                ComponentNode.Data.GetAbstractComponent().GetRootNode().IsModified = true;
            });
        }

        /// <summary>
        /// Discards unsaved edits by reloading both editors from the current component's stored
        /// method setting.
        /// </summary>
        protected override void ResetCommandExecute()
        {
            ReloadCurrentNode();
        }

        [Import]
        public QdViewModel QdViewModel { get; private set; }

        private IMethodUpholder methodUpholder;
        public IMethodUpholder MethodUpholder
        {
            get { return methodUpholder; }
            private set
            {
                methodUpholder = value;
                RaisePropertyChanged(() => MethodUpholder);
            }
        }

        /// <summary>
        /// Stores upholder and gives it both editors; MethodUpholder stays null until this is
        /// called.
        /// </summary>
        public void InitUpholder(IMethodUpholder upholder)
        {

            //初始化联动器
            MethodUpholder = upholder;
            MethodUpholder.SetMethods(this.TemplateMethodsViewModel);
            MethodUpholder.SetParams(this.TemplateParamsViewModel);
        }

        public QdMethodManageViewModel()
        {
            // SaveQdToDeCommand is created without RegisterCommand, unlike the base class
            // commands. It exists even when the base constructor created no commands.
            this.SaveQdToDeCommand = new DelegateCommand(SaveQdToDeCommandExecute);
        }
    }
}
