/*
 * Holds the state of a dialog that edits the key of one row, and is created fresh for each MEF
 * import. Assigning EditItem copies the row's BimName and RevitKey into BimName and DefaultKey,
 * and both raise change notifications. The window then edits DefaultKey as a working copy.
 * ConfirmCommand writes that copy back to EditItem.RevitKey and sets DefineKeyWindowDialogResult
 * to true. CancelCommand only sets the result to false, so EditItem must be assigned before
 * confirming for an edit to land.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Serialization;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

using Autodesk.Revit.DB;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Data;

using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.XmlDatas;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.XmlDatas.DefaultConfigDatas;
using BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.ModelMapping.XmlDatas.UserConfigDatas;
using BriraLin.RAC;




namespace BriraLin.RAC.UserInterfaces.ModelingUI.ComponentConvert.CommonControls.ComponentMapping.ViewModels
{
    /// <summary>
    /// NonShared makes MEF build a new instance for every import, so a result or key from an
    /// earlier opening is not carried into the next.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class UserDefineKeyWindowViewModel : NotificationObject
    {

        DelegateCommand confirmCommand;
        /// <summary>
        /// This setter and the ListCollectionView setter raise no change notification, so replacing
        /// a command or view after the window has bound to it goes unseen by the binding.
        /// </summary>
        public DelegateCommand ConfirmCommand
        {
            get { return confirmCommand; }
            set { confirmCommand = value; }
        }
        DelegateCommand cancelCommand;
        public DelegateCommand CancelCommand
        {
            get { return cancelCommand; }
            set { cancelCommand = value; }
        }


        ListCollectionView listCollectionView;
        public ListCollectionView ListCollectionView
        {
            get { return listCollectionView; }
            set { listCollectionView = value; }
        }


        IList<RepeatKeyViewModel> repeatKeyViewModelList;
        IList<RepeatKeyViewModel> RepeatKeyViewModelList
        {
            get { return repeatKeyViewModelList; }
            set { repeatKeyViewModelList = value; }
        }


        /// <summary>
        /// The result stays null until a command runs: confirm sets it to true and cancel sets it
        /// to false.
        /// </summary>
        bool? definekeywindowdialogresult;
        public bool? DefineKeyWindowDialogResult
        {
            get { return definekeywindowdialogresult; }
            set
            {
                definekeywindowdialogresult = value;
                this.RaisePropertyChanged(()=>this.DefineKeyWindowDialogResult);
            }
        }

        //默认关键字
        string defaultKey;
        /// <summary>
        /// Edits to DefaultKey stay local until ExecutedConfirm copies the value onto
        /// EditItem.RevitKey.
        /// </summary>
        public string DefaultKey
        {
            get { return defaultKey; }
            set
            {
                defaultKey = value;
                this.RaisePropertyChanged(()=>this.DefaultKey);
            }
        }

        string bimName;
        public string BimName
        {
            get { return bimName; }
            set
            {
                bimName = value;
                this.RaisePropertyChanged(()=>this.BimName);
            }
        }

        /// <summary>
        /// With no EditItem, confirming still reports true, but no key is stored anywhere.
        /// </summary>
        void ExecutedConfirm()
        {
            // The edited row takes the key.
            if (this.EditItem != null)
            {
                this.EditItem.RevitKey = this.DefaultKey;
            }
            this.DefineKeyWindowDialogResult = true;
        }

        /// <summary>
        /// The other rows of the rule, whose keys the edited row is shown beside.
        /// </summary>
        public IList<ComponentDataViewModel> KeyItems { get; set; }

        ComponentDataViewModel editItem;
        /// <summary>
        /// The row whose key is edited: its name and key fill the window.
        /// </summary>
        public ComponentDataViewModel EditItem
        {
            get { return editItem; }
            // A null row clears both BimName and DefaultKey. Reassigning a row after DefaultKey
            // was edited overwrites the unsaved text with that row's RevitKey.
            set
            {
                editItem = value;
                this.BimName = value == null ? null : value.BimName;
                this.DefaultKey = value == null ? null : value.RevitKey;
            }
        }

        /// <summary>
        /// The row's RevitKey is left unchanged, while DefaultKey keeps whatever text was typed.
        /// </summary>
        void ExecutedCancel()
        {
            this.DefineKeyWindowDialogResult = false;
        }

        /// <summary>
        /// Only the two commands are built here, so ListCollectionView, RepeatKeyViewModelList,
        /// KeyItems and EditItem stay null until a caller assigns them.
        /// </summary>
        public UserDefineKeyWindowViewModel()
        {
            this.ConfirmCommand = new DelegateCommand(ExecutedConfirm);
            this.CancelCommand = new DelegateCommand(ExecutedCancel);
        }
    }
}
