/*
 * Serves as the view model behind the method screens. It lazily builds one methods window and one
 * chapters window, and routes the add, delete and show commands through them. PushViewDatas keeps
 * only the templates that implement IEleTemplate, loads them into the chapters window, marks the
 * status as loaded and then runs each one's valuation. PullViewDatas reads the models back from
 * the chapters window's root children, and Clear empties those children.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using BriraLin.RAC.Core.DB.Component.Types;
using BriraLin.RAC.UserInterfaces.Common;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon;
using BriraLin.RAC.UserInterfaces.UI.MethodCommon.UserControls.ViewModels.ChildViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.ChildViews;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.Interfaces;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.MethodViewModels;
using BriraLin.RAC.UserInterfaces.UI.MethodsManage.ViewModels;
using MessageBox = System.Windows.MessageBox;


namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.QdDeViewModel
{   
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public partial class DeViewModel : MethodViewModeBase,IMethodOperator
    {
        #region properity
        /// <summary>
        /// Backing field for the methods window. It stays null until DeMethodsWindow is first read.
        /// </summary>
        DeMethodsWindow _DeMethodsWindow;

        /// <summary>
        /// 施工方法窗口
        /// </summary>
        public DeMethodsWindow DeMethodsWindow
        {
            get
            {
                // The null-coalescing assignment builds the window on first access and returns
                // that same instance afterwards, so every caller on this view model works with one
                // window.
                return _DeMethodsWindow ??
                       (_DeMethodsWindow = new DeMethodsWindow());
     
            }
        }

        /// <summary>
        /// Backing field for the chapters window, created on the first read of DeChaptersWindow.
        /// Push, pull, clear and delete all go through that single instance.
        /// </summary>
        DeChaptersWindow _DeChaptersWindow;

        /// <summary>
        /// 定额章节窗口
        /// </summary>
        public DeChaptersWindow DeChaptersWindow
        {
            get
            {
                return _DeChaptersWindow ??
                       (_DeChaptersWindow = new DeChaptersWindow());
            }
        }

       
        #endregion

        #region ICollectionView

        /// <summary>
        /// 模板切换
        /// </summary>
        /// <param name="aTemplateBase"></param>
        protected override void OnTemplateChanged(TemplateBase aTemplateBase)
        {
            // A null template leaves the methods window's data context as it was.
            if (aTemplateBase == null) return;

            // Reading the property here also creates the methods window if it has not been built
            // yet.
            this.DeMethodsWindow.DataContext = this;
        }

        /// <summary>
        /// 新增配置
        /// </summary>
        protected override void AddTemplateCommandExecute()
        {
        }

        /// <summary>
        /// 配置复制
        /// </summary>
        protected override void CopyTemplateCommandExecute()
        {
        }

        /// <summary>
        /// 新增规则
        /// </summary>
        protected override void AddMethodCommandExecute()
        {
            // The dialog starts with an empty method list. If it is confirmed, each method left in
            // that list is added to the current Template.
            var window = new CheckDisplayMethodCategoryWindow { Methods = new List<Method>() };


            // ShowDialog returns a nullable bool, and only true adds methods. False or null adds
            // nothing.
            if (window.ShowDialog() == true)
            {
                foreach (var method in window.Methods)
                {
                    Template.AddMethod(method);
                }


            }
        }

        /// <summary>
        /// 删除规则
        /// </summary>
        private void removeSelectMethods(DeItemViewModel source)
        {
            // With no template there is no optioner to remove items from, so the call does
            // nothing.
            if (Template == null) return;
            var tempoptioner = Template.TemplateOptioner as IDeTemplateOptioner;
            // An item with IsInstance false is removed from the Parts collection, and one with
            // true is removed from the Physics collection.
            if (source.IsInstance == false)
            {
                tempoptioner.DeTaskItems.Parts.DelItemes(source);
            }
            else 
            {
                tempoptioner.DeTaskItems.Physics.DelItemes(source);
            }
        }

        protected override void DeleteMethodCommandExecute() 
        {
            // When nothing is selected, no confirmation is shown and nothing changes.
            if (this.DeChaptersWindow.SelectedItems == null
                || this.DeChaptersWindow.SelectedItems.Count == 0)
            {
                return;
            }

            var msgResult = MessageBox.Show(@"确定删除当前选择？",
                    @"RAC智能造价", MessageBoxButton.YesNo, MessageBoxImage.Question);

            // Only an explicit No cancels. Any other result carries on to the removal step.
            if (msgResult == MessageBoxResult.No)
            {
                return;
            }


            // Selected items are removed only when the chapters window is in part mode. In any
            // other mode the confirmed delete removes nothing.
            if (this.DeChaptersWindow.IsForPart)
            {
                foreach (var item in this.DeChaptersWindow.SelectedItems)
                    removeSelectMethods(item);
            }
           
        }

        protected override void ExpressionEditCommandExecute()
        {
           
        }

        protected override void LostFocusCommandExecute()
        {

        }

        /// <summary>
        /// 打开配置窗口
        /// </summary>
        protected override void ShowMethodCommandExecute()
        { 
            // Opens the shared methods window that the property creates on first use.
            this.DeMethodsWindow.Show();
        }

        #endregion

        #region 多层抽象 施工方法集

        /// <summary>
        /// 订阅数据集
        /// </summary>
        public void PushViewDatas(ComponentType aModelType, string modelQdId, IList<TemplateBase> models)
        {
            // Each push replaces VolumeWindows with a new, empty collection.
            this.VolumeWindows = new ObservableCollection<IVolumeViewModel>();


            // The Where query is deferred. It is enumerated twice: once by the Cast that feeds the
            // chapters window, and again by the valuation loop below.
            var ordModels = models.Where(p => p is IEleTemplate);




            this.DeChaptersWindow.LoadMethodViewModel(new ObservableCollection<IVolumeViewModel>(ordModels.Cast<IVolumeViewModel>()));

            // The status is set to loaded after the chapters window gets the templates and before
            // any valuation runs.
            MethodStatus = EnumMethodStatus.LoadedMethod;
            // The optioner of each kept template is cast to IEleTemplateOptioner and has
            // DoValuation called on it.
            foreach (var tempModel in ordModels)
            {
                ((IEleTemplateOptioner)tempModel.TemplateOptioner).DoValuation();
            }
        }




        public void Clear()
        {
            // Removes the nodes that PullViewDatas reads, so a pull after Clear returns an empty
            // collection.
            this.DeChaptersWindow.Root.Children.Clear();
        }
        #region 订阅模板方法集

        /// <summary>
        ///  拉取模板库
        /// </summary>
        public IList<TemplateBase> PullViewDatas()
        {
            // Collects the Model of each root child, in tree order, into a new collection that is
            // separate from the tree's children list.
            var models = new ObservableCollection<TemplateBase>();
            foreach (var waterfall in this.DeChaptersWindow.Root.Children)
            {
                models.Add(waterfall.Model);
            }
            return models;
        }
        #endregion


     



    

        #endregion
    }
}
